/*
 * Checks the trophy room against flags saved in PlayerPrefs. The flags decide which trophies are
 * shown. The arrow keys slide the camera from trophy to trophy, changing the displayed name and
 * description, without going past either end of the room.
 */
using UnityEngine;
using Xunit;

public class TrophyRoomTests : SceneTest
{
    [Fact]
    public void TrophiesFollowTheFlagsAndTheViewSlidesBetweenThemWithinTheRoom()
    {
        PlayerPrefs.SetInt("Trophee1to3", 2);
        PlayerPrefs.SetInt("Trophee4", 1);
        PlayerPrefs.SetInt("Trophee1to3_ms", 3);
        string view = Program.Start("Trophy_Room");
        Assert.Contains("shown: trophee1, trophee2, trophee4, trophee6, trophee7, trophee8", view);
        Assert.Contains("nomtrophee: Débutant", view);

        Assert.Contains("nomtrophee: Débutant", Run("key LeftArrow 1"));
        // Pressing left at the first trophy leaves the camera at x -6.
        Assert.Equal(-6f, GameObject.Find("Main Camera").transform.position.x);
        Run("key RightArrow");
        view = Run("wait 1");
        Assert.Contains("nomtrophee: Confirmé", view);
        Assert.Contains("desctrophee: Vous avez remporté 10 parties de \"C'est plus, c'est moins\"", view);

        Assert.Contains("nomtrophee: Maître du Démineur", Run("key RightArrow 5"));
        float end = GameObject.Find("Main Camera").transform.position.x;
        Assert.Contains("nomtrophee: Maître du Démineur", Run("key RightArrow 1"));
        // At the last trophy, another right press does not move the camera.
        Assert.Equal(end, GameObject.Find("Main Camera").transform.position.x);
        Run("key LeftArrow");
        Assert.Contains("nomtrophee: Persévérant et Intelligent", Run("wait 1"));
    }
}
