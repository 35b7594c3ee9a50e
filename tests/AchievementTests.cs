using System;
using System.Linq;
using GooglePlayGames;
using StandIn;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : Play
{
    [Fact]
    public void ReachingAMaximumPopsOneNoticeOnceThatGoesAfterThreeSeconds()
    {
        Open(0);
        Spell(Answer);
        Assert.True(gd.AchievComplete[24]);
        Assert.Single(Player.Live(), g => g.name == "AchievNotice");
        Assert.Equal("First Bronze Answer", TextOf("NoticeTitle"));
        Assert.Equal("worth 5", Find("NoticeWorth").GetComponent<Image>().sprite.name);
        // The notice must be gone 2.1 s after the last letter is spelled.
        Wait(2.1f);
        Assert.Null(Find("AchievNotice"));
        Wait(1f);
        // After one more second, play has moved on to the next picture, so the counter reads the
        // second of 20.
        Assert.Equal("2 / 20", TextOf("PicCount"));
        Assert.Single(Player.Played, p => p == "sound AchievPopUp camera");
        // The earned total matches the worth 5 image the notice showed.
        Assert.Equal(5, gd.achievEarnedValue);
    }

    [Fact]
    public void ClosingANoticeRemovesIt()
    {
        Open(0);
        // Setting the value directly in GameData is enough: within 0.1 s the game pops the
        // matching notice without any answer being spelled.
        gd.achievValue[19] = 10;
        Wait(0.1f);
        Assert.Equal("Use 10 Hints", TextOf("NoticeTitle"));
        Click("AchievNotice", "CloseClick");
        Assert.Null(Find("AchievNotice"));
    }

    [Fact]
    public void ListShowsEachAchievementOnceCompletedFirstWithPoints()
    {
        gd.achievValue[30] = 1;
        gd.AchievComplete[30] = true;
        Click("AchievList", "AchievSpawnFun");
        Wait(0.5f);
        // Spawning a second time still leaves 35 rows, so a repeated spawn does not add a second
        // set on top of the first.
        Click("AchievList", "AchievSpawnFun");
        Wait(0.5f);
        Assert.Equal(35, Player.Live().Count(g => g.name == "AchievRow"));
        Assert.Equal("First Gold Answer", Player.Find("AchievTitle", 1).GetComponent<Text>().text);
        Assert.Equal("1 / 1", Player.Find("Progress", 1).GetComponent<Text>().text);
        Assert.Equal(1f, Player.Find("ProgressSlider", 1).GetComponent<Slider>().value);
        // The first NotCompleted marker sits under the second row, so the completed first row has
        // none.
        Assert.Same(Player.Find("AchievRow", 2).transform, Player.Find("NotCompleted", 1).transform.parent);
        Assert.Equal("Earn 100 Chaos Coins", Player.Find("AchievTitle", 2).GetComponent<Text>().text);
        Assert.Equal("5 / 985", TextOf("PointsEarned"));
    }

    [Fact]
    public void RightAnswerReportsToGooglePlayGames()
    {
        Open(0);
        Spell(Answer);
        Assert.Contains("increment achievement_1 1", PlayGamesPlatform.Instance.Requests);
        Assert.Contains("increment achievement_25 1", PlayGamesPlatform.Instance.Requests);
        Assert.Contains("increment achievement_35 1", PlayGamesPlatform.Instance.Requests);
    }

    [Fact]
    public void WhichPicIsTheFirstPictureNotDone()
    {
        // With the first 10 pictures done, the first one not done is index 10.
        bool[] done = new bool[20];
        Array.Fill(done, true, 0, 10);
        Assert.Equal(10, gd.WhichPic(done));
        // With all 20 done, there is no picture left, and WhichPic gives 0.
        Array.Fill(done, true);
        Assert.Equal(0, gd.WhichPic(done));
    }
}
