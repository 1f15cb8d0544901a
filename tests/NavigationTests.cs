/*
 * Checks how the scenes link up. Each menu button loads its scene, whose view begins with a header
 * holding the scene name, and the trophy room leads back to the menu while Quit sets the host's
 * quit flag. The login buttons swap between their forms, and the menu greets the user saved in
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class NavigationTests : SceneTest
{
    [Theory]
    [InlineData("Play_plusmoins", "plusmoins")]
    [InlineData("Play_MineSweeper", "demineur")]
    [InlineData("Play_ReactTime", "Reaction Time")]
    [InlineData("GoTo_Trophy_Room", "Trophy_Room")]
    [InlineData("Change_account", "Login")]
    public void EachMenuButtonLoadsItsScene(string button, string scene)
    {
        Program.Start("Menu");
        Assert.StartsWith("== " + scene + " ==", Run("click " + button));
    }

    [Fact]
    public void TrophyRoomExitLeadsBackToMenuAndQuitEndsTheProgram()
    {
        Program.Start("Trophy_Room");
        Assert.StartsWith("== Menu ==", Run("click Exit"));
        Run("click Quit");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void LoginButtonsOpenAndCloseTheirForms()
    {
        Program.Start("Login");
        Assert.Contains("type into: Username, Password", Run("click LogIn"));
        Assert.False(Shown("Password_repeat") || Shown("LogIn") || Shown("SignIn"));
        // The failure message is switched on by hand so that leaving the form can be seen to
        // switch it off again.
        GameObject.Find("LogInFailed").GetComponent<GUIText>().enabled = true;
        Run("click Exitlogin");
        Assert.False(Shown("Username") || Shown("Password"));
        Assert.True(Shown("LogIn") && Shown("SignIn"));
        Assert.False(GameObject.Find("LogInFailed").GetComponent<GUIText>().enabled);
        Assert.Contains("type into: Username, Password, Password_repeat", Run("click SignIn"));
    }

    [Fact]
    public void MenuGreetsTheCurrentUser()
    {
        PlayerPrefs.SetString("Current_Username", "Zoé");
        Assert.Contains("Greeting: Hey Zoé! Heureux de te voir", Program.Start("Menu"));
    }
}
