/*
 * Checks match rules through the Match base: overtime on a tie, Escape returning to the menu, a
 * zero-health player neither firing nor capturing, bullet lifetime, capture countdown reset and
 * takeover, and fire cooldown. Each test starts a match, then moves players or sets fields between
 * played lines and checks found objects, labels and sprites.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Match
{
    [Fact]
    public void TieGivesOvertimeUntilTheScoresDiffer()
    {
        StartMatch();
        Play("7505");
        Assert.Contains("Time Remaining: 0:14", Host.Labels);
        Assert.False(Get<Renderer>("GameController").enabled);
        // Giving blue one point breaks the tie, so overtime can end.
        Get<GameControllerScript>("GameController").bluePoints = 1;
        Play("700");
        // The renderer is still off after 700 more frames, so the result only shows once the next
        // 60 frames have passed.
        Assert.False(Get<Renderer>("GameController").enabled);
        Play("60");
        Assert.Equal("menu_bluewin", Get<tk2dSprite>("GameController").spriteName);
    }

    [Fact]
    public void EscapeLoadsTheMenuMidMatch()
    {
        StartMatch();
        Play("100");
        Play("1 Escape");
        Assert.Equal("MainMenu", Host.LoadedLevelName);
    }

    [Fact]
    public void PlayerThatNeedsRepairNeitherFiresNorCaptures()
    {
        StartMatch();
        Put("Player3", 0f, 5f);
        Get<PlayerMovement>("Player3").health = 0;
        Play("200 ShootH_P3=-1");
        Assert.Equal(PointStatus.NEUTRAL, Get<CapturePoint>("PointTop").owner);
        Assert.Equal(0, Count("BlueBullet(Clone)"));
    }

    [Fact]
    public void BulletThatHitsNothingIsGoneAfterItsTime()
    {
        StartMatch();
        FirstShot("1 ShootV_P1=-1", "RedBullet(Clone)");
        // The first bullet is still there 32 frames after it appears and is gone one frame later,
        // which fixes its lifetime at that boundary.
        Play("32");
        Assert.Equal(1, Count("RedBullet(Clone)"));
        Play("1");
        Assert.Equal(0, Count("RedBullet(Clone)"));
    }

    [Fact]
    public void LeavingAPointResetsTheCountdownAndTheOtherTeamTakesItOver()
    {
        StartMatch();
        Put("Player1", 0f, 5f);
        Play("100");
        Put("Player1", 0f, 0f);
        Play("1");
        Put("Player1", 0f, 5f);
        // 100 frames after coming back are not enough, because leaving reset the countdown; 60
        // more, making 160, give red the point.
        Play("100");
        Assert.Equal(PointStatus.NEUTRAL, Get<CapturePoint>("PointTop").owner);
        Play("60");
        Assert.Equal(PointStatus.RED, Get<CapturePoint>("PointTop").owner);

        Put("Player1", 0f, 0f);
        Put("Player3", 0f, 5f);
        // Blue needs the same 160 frames to turn a red point blue.
        Play("160");
        Assert.Equal(PointStatus.BLUE, Get<CapturePoint>("PointTop").owner);
    }

    [Fact]
    public void HeldStickFiresAtMostOncePerCooldown()
    {
        StartMatch();
        FirstShot("1 ShootH_P1=1", "RedBullet(Clone)");
        // Holding for 15 more frames gives no second bullet, but 2 more frames do.
        Play("15 ShootH_P1=1");
        Assert.Equal(1, Count("RedBullet(Clone)"));
        Play("2 ShootH_P1=1");
        Assert.Equal(2, Count("RedBullet(Clone)"));
    }
}
