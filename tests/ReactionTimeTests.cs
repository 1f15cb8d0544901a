/*
 * Plays the reaction-time scene by clicking its Plane, either before the cue, which counts as too
 * early, or a set time after it. ClickAfterCue reads the countdown from the game component so it
 * can wait for the cue, and the upload tests use it too. The tests cover a round ending with the
 * best time, the buttons and then the scoreboard, and a round of early clicks only.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ReactionTimeTests : SceneTest
{
    /// <summary>Waits for the cue, clicks that many seconds after it, and gives the time shown in ms.</summary>
    internal static int ClickAfterCue(float seconds)
    {
        float countdown = GameObject.Find("Plane").GetComponent<Reaction_Time>().time;
        // InvariantCulture keeps a dot as the decimal separator in the command.
        Assert.Contains("Prepare: CLIQUE!!!", Run("wait " + (countdown + seconds).ToString(CultureInfo.InvariantCulture)));
        string shown = Regex.Match(Run("click Plane"), "Prepare: ([0-9]+)ms").Groups[1].Value;
        // Clicking 0.5 s after the cue must show 480 to 520 ms.
        Assert.InRange(int.Parse(shown), seconds * 1000 - 20, seconds * 1000 + 20);
        return int.Parse(shown);
    }

    [Fact]
    public void FiveTriesEndWithTheBestTimeTheButtonsAndTheScoreboard()
    {
        Program.Start("Reaction Time");
        Assert.Contains("Prepare: TROP TÔT!!!", Run("click Plane"));
        Assert.Contains("Prepare: TROP TÔT!!!", Run("click Plane"));
        // The shared try counter, reset to 1 for each test, reads 2 after the two early clicks.
        Assert.Equal(2, Reaction_Time.nb_try);
        Assert.Contains("Prepare: Prépare-toi à cliquer", Run("wait 2"));
        // Starting from int.MaxValue lets the first time become the best.
        int best = int.MaxValue;
        string view = null;
        foreach (float seconds in new[] { 0.5f, 0.25f, 1f, 0.75f })
        {
            Assert.False(Shown("Menurt_Button"));
            best = System.Math.Min(best, ClickAfterCue(seconds));
            // The next try, or the end, comes 2 s after the upload's answer.
            view = Run("wait 2.1");
        }
        Assert.Contains("Prepare: Meilleur score / " + best + "ms", view);
        Assert.Contains("click: Plane, TryAgainrt_Button, Menurt_Button", view);
        Assert.False(Shown("Scoreboard"));
        Run("wait 2");
        Assert.True(Shown("Scoreboard"));
        Assert.Equal(string.Empty, Text("Prepare"));
        // The end of the round puts the counter back to 1.
        Assert.Equal(1, Reaction_Time.nb_try);
        Assert.StartsWith("== Reaction Time ==", Run("click TryAgainrt_Button"));
    }

    [Fact]
    public void FiveEarlyClicksEndWithoutATime()
    {
        Program.Start("Reaction Time");
        for (int i = 0; i < 4; i++)
        {
            Run("click Plane");
            Run("wait 2");
        }
        Run("click Plane");
        Assert.Contains("Prepare: Vous n'avez pas / réussi à enregistrer / un temps", Run("wait 2"));
        Assert.True(Shown("TryAgainrt_Button") && Shown("Menurt_Button"));
        Run("wait 3");
        Assert.True(Shown("Scoreboard"));
    }
}
