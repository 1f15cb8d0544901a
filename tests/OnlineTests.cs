/*
 * Runs the login, sign-up and score upload paths against a local game server that each test gets
 * afresh. The constructor finds a free loopback port and points the scenes at it through the
 * GAME_SERVER_URL variable, and Dispose shuts the server down and clears the variable. Post sends
 * form requests straight to the server's pages, either to set up accounts and scores or to check
 * what the scenes stored. Enter fills the scene's fields and submits them with Return.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>Each test has a fresh game server stand-in on a free port of this machine.</summary>
public class OnlineTests : SceneTest, IDisposable
{
    private const string Php = "http://game-server.example/php_files/Unity_MGC/";
    private readonly GameServer server;

    public OnlineTests()
    {
        // Binding to port 0 lets the system pick a free port, which is read back and released for
        // the server to take.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new GameServer(port);
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://localhost:" + port);
    }

    public void Dispose()
    {
        server.Dispose();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
    }

    private static string Post(string page, params string[] fields)
    {
        WWWForm form = new WWWForm();
        // Fields are read in pairs, name then value.
        for (int i = 0; i < fields.Length; i += 2)
            form.AddField(fields[i], fields[i + 1]);
        return new WWW(Php + page, form).text;
    }

    private static string Enter(string user, string password, string repeat = null)
    {
        Run("type Username " + user);
        Run("type Password " + password);
        if (repeat != null)
            Run("type Password_repeat " + repeat);
        Run("key Return");
        // The returned view is the one 0.1 s after Return, and the tests read the outcome of the
        // submission from it.
        return Run("wait 0.1");
    }

    [Fact]
    public void SignUpRefusesLongNamesTakenNamesOrPasswordsAndUnequalPasswordsThenCreatesTheAccount()
    {
        Post("successful_signin.php", "username", "ann", "password", "secret");
        Program.Start("Login");
        Run("click SignIn");
        // A name of 21 characters is refused without any log line.
        string view = Enter("abcdefghijklmnopqrstu", "pw", "pw");
        Assert.Contains("LogInFailed: Le nom d'utilisateur ne doit pas excéder 20 caractères", view);
        Assert.DoesNotContain("log:", view);
        Assert.Contains("LogInFailed: Nom d'utilisateur ou mot de passe déjà utilisé", Enter("ann", "pw", "pw"));
        // A password already used by another account is refused, just as a taken name is.
        Assert.Contains("LogInFailed: Nom d'utilisateur ou mot de passe déjà utilisé", Enter("zoé", "secret", "secret"));
        Assert.Contains("LogInFailed: Les deux champs mot de passe ne correspondent pas", Enter("zoé", "pw", "wp"));
        // The server still rejects the new name, so none of the refused attempts created it.
        Assert.Equal("invalid", Post("login.php", "username", "zoé", "password", "pw"));

        view = Enter("zoé", "pw", "pw");
        Assert.Contains("Greeting: Hey zoé! Heureux de te voir", view);
        Assert.Equal("valid", Post("login.php", "username", "zoé", "password", "pw"));
        // The saved password differs from the typed one.
        Assert.NotEqual("pw", PlayerPrefs.GetString("Current_Password"));
    }

    [Fact]
    public void SignUpWithoutTheServersAnswerStaysOnTheForm()
    {
        // With the server shut, the submission gets no answer, so the scene stays on the form and
        // saves no user.
        server.Dispose();
        Program.Start("Login");
        Run("click SignIn");
        Assert.StartsWith("== Login ==", Enter("zoé", "pw", "pw"));
        Assert.Equal(string.Empty, PlayerPrefs.GetString("Current_Username"));
    }

    [Fact]
    public void LogInWithAWrongPasswordFailsAndEmptiesTheFieldsThenTheRightOneLogsIn()
    {
        Post("successful_signin.php", "username", "ann", "password", "secret");
        Program.Start("Login");
        Run("click LogIn");
        Assert.Contains("LogInFailed: Nom d'utilisateur ou mot de passe incorrect!", Enter("ann", "wrong"));
        Assert.Equal(string.Empty, GameObject.Find("Username").GetComponent<UnityEngine.UI.InputField>().text);
        Assert.Equal(string.Empty, GameObject.Find("Password").GetComponent<UnityEngine.UI.InputField>().text);
        Assert.Contains("Greeting: Hey ann! Heureux de te voir", Enter("ann", "secret"));
        Assert.NotEqual("secret", PlayerPrefs.GetString("Current_Password"));
    }

    [Fact]
    public void EachRecordedTimeIsPostedWithTheUserName()
    {
        PlayerPrefs.SetString("Current_Username", "ann");
        Program.Start("Reaction Time");
        int first = ReactionTimeTests.ClickAfterCue(0.5f);
        Run("wait 2.1");
        int second = ReactionTimeTests.ClickAfterCue(0.3f);
        // The scoreboard page lists both uploads in order, numbered from 1, each with the saved
        // user name.
        Assert.Equal("ID:1|Pseudo!ann*Scoreù" + first + ";ID:2|Pseudo!ann*Scoreù" + second + ";", new WWW(Php + "scoreboard.php").text);
    }

    [Fact]
    public void ScoreboardListsTheFiveLowestTimesWithTheirNames()
    {
        string[] entries = { "ann", "300", "bob", "250", "cid", "300", "dan", "100", "eve", "400", "fay", "350", "gus", "500" };
        for (int i = 0; i < entries.Length; i += 2)
            Post("from_unity_tobdd.php", "pseudonyme", entries[i], "react", entries[i + 1]);
        Program.Start("Reaction Time");
        // Each click comes straight after a try starts, so all five are early. The round ends
        // without a time, and the scoreboard shows 3.1 s later.
        for (int i = 0; i < 5; i++)
        {
            Run("click Plane");
            Run("wait 2");
        }
        string view = Run("wait 3.1");
        // These are the five lowest of the seven posted times, in ascending order. The two 300 ms
        // entries keep the order they were posted in.
        Assert.Contains("Scores: 100ms / 250ms / 300ms / 300ms / 350ms", view);
        Assert.Contains("Name_Ladder: 1. dan / 2. bob / 3. ann / 4. cid / 5. fay", view);
    }
}
