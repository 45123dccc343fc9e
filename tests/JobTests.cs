/*
 * Checks each job of the game by playing frames with held inputs, then reading component state by
 * object name. Frame counts turn into time at the fixed 0.02 s step, so 50 frames are one second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test per job of the game.</summary>
public class JobTests : Match
{
    [Fact]
    public void MenuStartLoadsTheMatchOnAnyPlayersA()
    {
        Play("1");
        Assert.Equal("MainMenu", Host.LoadedLevelName);
        // One frame with A_P3 held is enough, because a level asked for during a frame loads at
        // that frame's end.
        Play("1 A_P3");
        Assert.Equal("BattleOfSmilies", Host.LoadedLevelName);
    }

    [Fact]
    public void MovementPushesOnlyThatPlayerWithFullForceAndInvertedVertical()
    {
        StartMatch();
        // Player2 gets ±0.1 and Player3 ±1 in mirrored directions. Equal mirrored displacements
        // show the push ignores axis size, and Player2 rising on a negative Vertical shows that
        // axis is inverted.
        Play("20 Horizontal_P2=0.1 Vertical_P2=-0.1 Horizontal_P3=-1 Vertical_P3=1");
        Vector3 p2 = Get<Transform>("Player2").position;
        Vector3 p3 = Get<Transform>("Player3").position;
        Assert.True(p2.x + 12f > 1f && p2.y + 2f > 1f);
        Assert.Equal(p2.x + 12f, 12f - p3.x, 3);
        Assert.Equal(p2.y + 2f, 2f - p3.y, 3);
        Assert.Equal(-12f, Get<Transform>("Player1").position.x);
        Assert.Equal(12f, Get<Transform>("Player4").position.x);
    }

    [Fact]
    public void EnemyBaseDrainsHealthAndOwnBaseHeals()
    {
        StartMatch();
        PlayerMovement player = Get<PlayerMovement>("Player1");
        // (12, 0) lies inside Blue's spawn trigger. One frame there takes health to 2, and five
        // more take it to 0.
        Put("Player1", 12f, 0f);
        Play("1");
        Assert.Equal(2, player.health);
        Play("5");
        Assert.Equal(0, player.health);
        Assert.True(player._needRepair);
        Assert.Equal(new Color(69 / 255f, 76 / 255f, 201 / 255f, 1f), Get<tk2dSprite>("Player1").color);

        Put("Player1", -12f, 0f);
        Play("1");
        Assert.Equal(3, player.health);
        Assert.False(player._needRepair);
        Assert.Equal(Color.white, Get<tk2dSprite>("Player1").color);
    }

    [Fact]
    public void StandingThreeSecondsOnAPointTakesIt()
    {
        StartMatch();
        Put("Player1", 0f, 5f);
        // 140 frames are 2.8 s, short of three seconds. 20 more make 3.2 s.
        Play("140");
        Assert.Equal(PointStatus.NEUTRAL, Get<CapturePoint>("PointTop").owner);
        Play("20");
        Assert.Equal(PointStatus.RED, Get<CapturePoint>("PointTop").owner);
    }

    [Fact]
    public void RightStickTurnsThePlayerAndFiresTwoUnitsOut()
    {
        StartMatch();
        // ShootV -1 aims up through the inverted axis, giving 90°. Two units out from (-12, 2) is
        // (-12, 4).
        Transform bullet = FirstShot("1 ShootV_P1=-1", "RedBullet(Clone)");
        Assert.Equal(90f, Get<Transform>("Player1").eulerAngles.z);
        Assert.Equal(90f, bullet.eulerAngles.z);
        Assert.Equal(-12f, bullet.position.x);
        Assert.Equal(4f, bullet.position.y);
        Play("17 ShootH_P1=0.5 ShootV_P1=-1");
        Transform aimed = Host.Objects.Last(o => o.name == "RedBullet(Clone)").transform;
        // Atan2(1, 0.5) ≈ 63.43°, so two units out is (-12 + 2·cos, 2 + 2·sin) ≈ (-11.106, 3.789).
        Assert.Equal(-11.106f, aimed.position.x, 2);
        Assert.Equal(3.789f, aimed.position.y, 2);
    }

    [Fact]
    public void RedBulletPassesRedPlayersAndCostsABluePlayerOneHealth()
    {
        StartMatch();
        Put("Player1", -6f, 0f);
        Put("Player2", 0f, 0f);
        Put("Player3", 6f, 0f);
        Transform bullet = FirstShot("1 ShootH_P1=1", "RedBullet(Clone)");
        Play("1");
        Assert.Equal(-3f, bullet.position.x, 3);
        // 15 more frames carry the bullet past Player2 at x 0 to Player3 at x 6, where it is
        // spent.
        Play("15");
        Assert.Equal(3, Get<PlayerMovement>("Player2").health);
        Assert.Equal(2, Get<PlayerMovement>("Player3").health);
        Assert.Equal(0, Count("RedBullet(Clone)"));
    }

    [Fact]
    public void HeldPointsScoreEveryThreeSecondsAndShowTheirOwner()
    {
        StartMatch();
        Play("1");
        Assert.Equal("nodeoverlay_neutral_8", Get<tk2dSprite>("PointTop").spriteName);
        Get<CapturePoint>("PointTop").owner = PointStatus.RED;
        Get<CapturePoint>("PointBottom").owner = PointStatus.BLUE;
        // 155 frames are 3.1 s, one three-second scoring period.
        Play("155");
        GameControllerScript game = Get<GameControllerScript>("GameController");
        Assert.Equal(1, game.redPoints);
        Assert.Equal(1, game.bluePoints);
        Assert.Equal("splat_red_96", Get<tk2dSprite>("PointTop").spriteName);
        Assert.Equal("splat_blue_96", Get<tk2dSprite>("PointBottom").spriteName);
        Assert.Contains("Red Score: 1", Host.Labels);
    }

    [Fact]
    public void NodesShowTheOwnerOfTheirPoint()
    {
        StartMatch();
        Play("1");
        Assert.Equal("Node_Gray", Get<tk2dSpriteAnimator>("PointTopNode").clipName);
        Get<CapturePoint>("PointTop").owner = PointStatus.RED;
        Get<CapturePoint>("PointBottom").owner = PointStatus.BLUE;
        Play("1");
        Assert.Equal("Node_Red", Get<tk2dSpriteAnimator>("PointTopNode").clipName);
        Assert.Equal("Node_Blue", Get<tk2dSpriteAnimator>("PointBottomNode").clipName);
    }

    [Fact]
    public void ClockNamesTheWinnerAndReturnsToTheMenu()
    {
        StartMatch();
        Play("1");
        Assert.Equal(new[] { "Red Score: 0", "Blue Score: 0", "Time Remaining: 2:29" }, Host.Labels);
        // After 1 + 1500 frames, 30.02 s of 150 have passed. That leaves 119.98 s, shown as 1:59.
        Play("1500");
        Assert.Contains("Time Remaining: 1:59", Host.Labels);
        Get<GameControllerScript>("GameController").redPoints = 2;
        // The total of 7505 frames makes 150.1 s, just past the clock.
        Play("6004");
        Assert.Equal("menu_redwin", Get<tk2dSprite>("GameController").spriteName);
        Assert.True(Get<Renderer>("GameController").enabled);
        Assert.Empty(Host.Labels);
        // 240 frames (4.8 s) on, the match is still loaded. Within 10 more, the menu returns.
        Play("240");
        Assert.Equal("BattleOfSmilies", Host.LoadedLevelName);
        Play("10");
        Assert.Equal("MainMenu", Host.LoadedLevelName);
    }
}
