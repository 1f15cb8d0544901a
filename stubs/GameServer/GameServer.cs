// Stand-in for the game's PHP server (login.php, signin.php, successful_signin.php,
// from_unity_tobdd.php and scoreboard.php under /php_files/Unity_MGC/), which can't be had here.
// It answers from the accounts and scores it was sent, kept in memory while it runs, and listens on
// this machine only: `dotnet run --project stubs/GameServer [PORT]` (port 5080 unless told another).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public sealed class GameServer : IDisposable
{
    private const string Root = "/php_files/Unity_MGC/";
    private readonly HttpListener listener = new HttpListener();
    private readonly List<KeyValuePair<string, string>> accounts = new List<KeyValuePair<string, string>>();
    private readonly List<KeyValuePair<string, string>> scores = new List<KeyValuePair<string, string>>();

    public GameServer(int port)
    {
        listener.Prefixes.Add("http://localhost:" + port + "/");
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
        using (new GameServer(port))
        {
            Console.WriteLine("game server stand-in on http://localhost:" + port + Root);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public void Dispose()
    {
        listener.Close();
    }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (HttpListenerException)
            {
                return;
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            string answer = Answer(context.Request.Url.AbsolutePath, Fields(context.Request));
            context.Response.StatusCode = answer == null ? 404 : 200;
            context.Response.ContentType = "text/plain; charset=utf-8";
            byte[] body = Encoding.UTF8.GetBytes(answer ?? "Not Found");
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    /// <summary>The posted form's fields; a field sent twice counts by its last value.</summary>
    private static Dictionary<string, string> Fields(HttpListenerRequest request)
    {
        Dictionary<string, string> fields = new Dictionary<string, string>();
        string form = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
        foreach (string pair in form.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] nameAndValue = pair.Split('=', 2);
            fields[WebUtility.UrlDecode(nameAndValue[0])] = nameAndValue.Length > 1 ? WebUtility.UrlDecode(nameAndValue[1]) : string.Empty;
        }
        return fields;
    }

    private string Answer(string path, Dictionary<string, string> fields)
    {
        string Field(string name) => fields.TryGetValue(name, out string value) ? value : string.Empty;
        switch (path)
        {
            case Root + "login.php":
                return accounts.Contains(new KeyValuePair<string, string>(Field("username"), Field("password"))) ? "valid" : "invalid";
            case Root + "signin.php":
                string answer = string.Empty;
                if (accounts.Any(a => a.Key == Field("username")))
                    answer += "Pseudo Already Used";
                if (accounts.Any(a => a.Value == Field("password")))
                    answer += "Password Already Used";
                return answer + (Field("password") == Field("passwordrep") ? "Account Created" : "Password Not The Same");
            case Root + "successful_signin.php":
                accounts.Add(new KeyValuePair<string, string>(Field("username"), Field("password")));
                return string.Empty;
            case Root + "from_unity_tobdd.php":
                scores.Add(new KeyValuePair<string, string>(Field("pseudonyme"), Field("react")));
                return string.Empty;
            case Root + "scoreboard.php":
                return string.Concat(scores.Select((s, i) => "ID:" + (i + 1) + "|Pseudo!" + s.Key + "*Scoreù" + s.Value + ";"));
            default:
                return null;
        }
    }
}
