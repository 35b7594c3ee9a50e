/*
 * Checks the gold-mode timer and the coin and video buttons for time and hints. Coins are set
 * directly on GameData before each click, and results are read from GameData flags, objects on
 * screen and the Player's record of what played. Advertisement.NextResult decides how a rewarded
 * video ends.
 */
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class TimerAndHintTests : Play
{
    [Fact]
    public void GoldTimerCountsDownLoweringCoinsPossible()
    {
        Open(0, 2);
        Assert.Equal("3:00", TextOf("Timer"));
        Assert.Equal("10", TextOf("CoinsPossible"));
        Dictionary<string, int> coinsAt = new Dictionary<string, int>();
        // 181 one-second waits run the 3:00 timer past 0:00; coinsAt keeps, for each timer text,
        // the coinsPossible value seen at that second.
        for (int i = 0; i < 181; i++)
        {
            Wait(1f);
            coinsAt[TextOf("Timer")] = gd.coinsPossible;
        }
        // Distinct keeps values in the order they first appear, so coins step down 10, 9, 7, 5, 4,
        // 3, 2. The lines below pin each step, for example 10 at 2:31 but 9 at 2:30.
        Assert.Equal(new[] { 10, 9, 7, 5, 4, 3, 2 }, coinsAt.Values.Distinct());
        Assert.Equal(10, coinsAt["2:31"]);
        Assert.Equal(9, coinsAt["2:30"]);
        Assert.Equal(7, coinsAt["2:00"]);
        Assert.Equal(5, coinsAt["1:30"]);
        Assert.Equal(4, coinsAt["1:00"]);
        Assert.Equal(3, coinsAt["0:01"]);
        Assert.Equal(2, coinsAt["0:00"]);
        // The time-up animation plays exactly once, even though the loop keeps waiting past zero.
        Assert.Single(Player.Played, p => p == "anim TimeUpPanel TimeUpSlide");
    }

    [Fact]
    public void ExtraTimeOnlyInGold()
    {
        // In bronze, both time buttons only sound the error and leave all 10 coins.
        Open(0);
        gd.ChaosCoinAmount = 10;
        Click("HintBtn", "TimeCoinClick");
        Click("HintBtn", "TimeVideoClick");
        Assert.Equal(10, gd.ChaosCoinAmount);
        Assert.Equal(2, Player.Played.Count(p => p == "sound HintBtn error"));
        Assert.False(Heard("ad rewardedVideo"));

        Click("GameMenuBtn", "BackClick");
        Wait(0.5f);
        Open(0, 2);
        Click("HintBtn", "TimeCoinClick");
        Click("HintBtn", "TimeVideoClick");
        Wait(1f);
        // In gold, the coin button spends all 10 coins. After one second the timer reads 4:59, so
        // the two buttons together added two minutes to 2:59.
        Assert.Equal(0, gd.ChaosCoinAmount);
        Assert.True(Heard("ad rewardedVideo"));
        Assert.Equal("4:59", TextOf("Timer"));
    }

    [Fact]
    public void HintsWithTooFewCoinsOnlySoundTheError()
    {
        Open(0);
        // Nine coins is less than the 10 that the cheapest hint costs in the next test.
        gd.ChaosCoinAmount = 9;
        Click("HintBtn", "HintCoinClick");
        Click("HintBtn", "HintAnswerClick");
        Assert.Equal(9, gd.ChaosCoinAmount);
        Assert.Equal(2, Player.Played.Count(p => p == "sound HintBtn error"));
        Assert.False(gd.hintUsed1);
        Assert.Null(Find("Answer"));
    }

    [Fact]
    public void CoinHintsGreyOtherLettersThenPlaceTheAnswersFirstLetter()
    {
        Open(0);
        // Twenty coins pay for two 10-coin hints: the first greys every letter not in the answer,
        // and the second places the answer's first letter.
        gd.ChaosCoinAmount = 20;
        Click("HintBtn", "HintOpenClick");
        Assert.True(Heard("anim HintPanel HintMenuOpen"));
        Click("HintBtn", "HintCoinClick");
        Wait(0.5f);
        Assert.Equal(10, gd.ChaosCoinAmount);
        Assert.False(OnScreen("HintPanel"));
        // After the first coin hint, BackSpace is no longer among the live objects.
        Assert.Null(Find("BackSpace"));
        foreach (SelectLetterBTN b in Player.Live().Select(g => g.GetComponent<SelectLetterBTN>()).Where(b => b != null))
            Assert.Equal(Answer.Contains(b.whichLetter), b.GetComponent<Button>().interactable);

        Click("HintBtn", "HintCoinClick");
        Wait(1.5f);
        Assert.Equal(0, gd.ChaosCoinAmount);
        Assert.Equal(Answer[0].ToString(), Find("AnswerLetter1").GetComponent<Image>().sprite.name);
        Assert.True(OnScreen("AnswerLetter1"));
        Assert.False(OnScreen("AnswerLetter2"));
    }

    [Fact]
    public void FiftyCoinsShowTheAnswer()
    {
        Open(0);
        // Showing the answer costs all 50 coins.
        gd.ChaosCoinAmount = 50;
        Click("HintBtn", "HintAnswerClick");
        Assert.Equal(Answer, TextOf("Answer"));
        Assert.Equal(0, gd.ChaosCoinAmount);
    }

    [Theory]
    [InlineData(ShowResult.Finished, true)]
    [InlineData(ShowResult.Skipped, false)]
    public void VideoHintOnlyWhenWatchedToTheEnd(ShowResult result, bool rewarded)
    {
        Open(0);
        // Only a Finished video sets hintUsed1 and raises achievValue[19]; a Skipped one sounds
        // the error instead.
        Advertisement.NextResult = result;
        Click("HintBtn", "HintVideoClick");
        Assert.True(Heard("ad rewardedVideo"));
        Assert.Equal(rewarded, gd.hintUsed1);
        Assert.Equal(!rewarded, Heard("sound HintBtn error"));
        Assert.Equal(rewarded ? 1 : 0, gd.achievValue[19]);
    }
}
