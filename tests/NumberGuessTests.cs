/*
 * Plays the number-guessing scene by typing into its Canvas field. The hidden number is read
 * straight from the game component, so each guess can be placed just above or below it. The tests
 * follow a round to its win, then check the win counter, the tier and the two extra trophy flags
 * saved in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class NumberGuessTests : SceneTest
{
    private static int Hidden()
    {
        return GameObject.Find("NumberGuess").GetComponent<NumberGuessGame>().random;
    }

    [Fact]
    public void GuessesAreAnsweredUntilTheWinWhichCountsAndShowsTrophies()
    {
        Program.Start("plusmoins");
        int hidden = Hidden();
        Assert.Contains("ttext: C'est plus que " + (hidden - 1), Run("type Canvas " + (hidden - 1)));
        Assert.Contains("ttext: C'est moins que " + (hidden + 1), Run("type Canvas " + (hidden + 1)));
        Assert.Contains("log: Please enter a number", Run("type Canvas douze"));
        Assert.Equal(string.Empty, GameObject.Find("Canvas").GetComponent<UnityEngine.UI.InputField>().text);
        Assert.False(Shown("Menupm_Button"));

        // The four attempts counted here include the entry that was not a number.
        string view = Run("type Canvas " + hidden);
        Assert.Contains("textwin: Vous avez trouvé " + hidden + " en 4 tentatives", view);
        Assert.Contains("click: TryAgainpm_Button, Menupm_Button", view);
        Assert.False(Shown("Canvas"));
        Assert.Equal(1, PlayerPrefs.GetInt("PartiWin"));
        Assert.Equal(1, PlayerPrefs.GetInt("Trophee1to3"));
        Assert.Equal(1, PlayerPrefs.GetInt("Trophee4"));
        Assert.Equal(1, PlayerPrefs.GetInt("Trophee5"));
        Assert.Contains("shown: win, particle, particle2, trophee1 (turned 61°)", Run("wait 1"));
        Assert.StartsWith("== plusmoins ==", Run("click TryAgainpm_Button"));
        Assert.True(Shown("Canvas"));
    }

    [Theory]
    [InlineData(9, 9, 2, 0, 0)]
    [InlineData(49, 5, 3, 1, 0)]
    public void WinsAndAttemptsChooseTheTrophies(int storedWins, int misses, int tier, int trophy4, int trophy5)
    {
        PlayerPrefs.SetInt("PartiWin", storedWins);
        Program.Start("plusmoins");
        // The zeros plus the winning guess make 10 attempts in the first case and 6 in the second.
        // With 4 attempts both extra flags come out 1, with 6 only Trophee4, and with 10 neither.
        for (int i = 0; i < misses; i++)
            Run("type Canvas 0");
        Run("type Canvas " + Hidden());
        Assert.Equal(storedWins + 1, PlayerPrefs.GetInt("PartiWin"));
        Assert.Equal(tier, PlayerPrefs.GetInt("Trophee1to3"));
        Assert.True(Shown("trophee" + tier));
        Assert.False(Shown("trophee1"));
        Assert.Equal(trophy4, PlayerPrefs.GetInt("Trophee4"));
        Assert.Equal(trophy5, PlayerPrefs.GetInt("Trophee5"));
        Assert.StartsWith("== Menu ==", Run("click Menupm_Button"));
    }
}
