/*
 * Drives the puzzle screen through the Play helpers. Each test opens a category at a chosen mode
 * and picture, taps letter buttons with Spell or Click, moves time on with Wait, and then checks
 * GameData fields, objects on screen and the Player's record of sounds, animations and ads. Open
 * marks earlier pictures done, so the picture under test is the first one not yet done, and Answer
 * is its word.
 */
using System.Linq;
using GooglePlayGames;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests : Play
{
    [Fact]
    public void PuzzleScreenShowsTheLevelAndItsLetters()
    {
        // With no arguments, Open leaves every picture in the first category's first mode undone,
        // so the screen shows level 1 of 20 and bronze offers one coin.
        Open(0);
        Assert.Equal("Animals", TextOf("CatTitle"));
        Assert.Equal("Bronze Mode", TextOf("ModeTitle"));
        Assert.Equal(gd.BronzeColor, Find("ModeTitle").GetComponent<Text>().color);
        Assert.Equal("Level: 1", TextOf("LevelTitle"));
        Assert.Equal("1 / 20", TextOf("PicCount"));
        Assert.Equal("1", TextOf("CoinsPossible"));
        Assert.Equal("pic1", Find("Picture").GetComponent<Image>().sprite.name);
        Assert.True(Heard("music Main Canvas intro"));
        // The letter buttons are the live objects that carry a SelectLetterBTN; the next line
        // expects exactly 16 of them, in letOrderNum order 1 to 16.
        SelectLetterBTN[] buttons = Player.Live().Select(g => g.GetComponent<SelectLetterBTN>()).Where(b => b != null).ToArray();
        Assert.Equal(Enumerable.Range(1, 16), buttons.Select(b => b.letOrderNum));
        foreach (SelectLetterBTN b in buttons)
        {
            // Each button's sprite is named after its letter, and its position comes from its own
            // GetXPos and GetYPos for its order number.
            Assert.Equal(b.whichLetter.ToString(), b.GetComponent<Image>().sprite.name);
            Assert.Equal(new Vector3(b.GetXPos(b.letOrderNum), b.GetYPos(b.letOrderNum), 0), b.transform.localPosition);
        }
        string letters = new string(buttons.Select(b => b.whichLetter).ToArray());
        // Every answer letter must be among the buttons, or the word could not be spelled; there
        // is one AnswerSlot for each answer letter.
        foreach (char c in Answer) Assert.Contains(c, letters);
        Assert.Equal(Answer.Length, Player.Live().Count(g => g.name == "AnswerSlot"));
    }

    [Fact]
    public void TappedLetterFliesIntoTheNextSlotAndGreysOut()
    {
        Open(0);
        // Button picks only buttons that can still be tapped, so the name is taken before the tap
        // greys this one out.
        string tapped = Button(Answer[0]);
        Click(tapped, "LetterClick");
        Wait(1f);
        Image slot = Find("AnswerLetter1").GetComponent<Image>();
        Assert.Equal(Answer[0].ToString(), slot.sprite.name);
        // A one-row answer puts the first slot at x AnsXPos[0], y -147, z 10.
        Assert.Equal(new Vector3(gd.AnsXPos[0], -147f, 10f), slot.transform.localPosition);
        Assert.False(OnScreen("AnswerLetter2"));
        Assert.False(Find(tapped).GetComponent<Button>().interactable);
        Assert.Equal(gd.OffColor, Find(tapped).GetComponent<Image>().color);
        // A second tap on the greyed button must fail: Game.Click returns non-null here, where the
        // Click helper would assert null.
        Assert.NotNull(Game.Click(tapped, "LetterClick"));
    }

    [Fact]
    public void LongAnswersTakeTwoRowsOfSlots()
    {
        // Picture index 19 is used because its answer is longer than 8 letters, as the next line
        // checks, so the slots split into two rows.
        Open(0, 0, 19);
        Assert.True(Answer.Length > 8);
        // The top row takes half the letters, rounded up. For 9 letters, top is (9+1)/2 = 5, so
        // spelling 6 letters fills the top row and puts one letter on the bottom row.
        int top = (Answer.Length + 1) / 2;
        Spell(Answer.Substring(0, top + 1));
        Assert.Equal(26.5f, gd.AnsYPos[0]);
        Assert.Equal(-26.5f, gd.AnsYPos[top]);
        // Top-row slots sit at y -110 and bottom-row slots at y -160, while AnsYPos holds the row
        // offsets of plus and minus 26.5.
        Assert.Equal(-110f, Find("AnswerLetter1").transform.localPosition.y);
        Assert.Equal(-160f, Find("AnswerLetter" + (top + 1)).transform.localPosition.y);
    }

    [Fact]
    public void BackspaceReturnsTheLastLetterAndClearStartsAgain()
    {
        Open(0);
        // Backspace with nothing selected only sounds the error.
        Click("GameUpdateObj", "BackSpace");
        Assert.True(Heard("sound GameUpdateObj error"));
        // Each button name is captured before its letter is spelled, because Button skips buttons
        // that are already greyed.
        string first = Button(Answer[0]);
        Spell(Answer.Substring(0, 1));
        string second = Button(Answer[1]);
        Spell(Answer.Substring(1, 1));
        Click("GameUpdateObj", "BackSpace");
        Wait(0.5f);
        Assert.Equal(Answer.Substring(0, 1), gd.selectedLetters);
        Assert.True(OnScreen("AnswerLetter1"));
        Assert.False(OnScreen("AnswerLetter2"));
        Assert.True(Find(second).GetComponent<Button>().interactable);
        Assert.False(Find(first).GetComponent<Button>().interactable);

        // Clear empties selectedLetters and frees every tapped button; spelling the whole word
        // afterwards still completes picture 1.
        Click("GameUpdateObj", "ClearClick");
        Wait(0.5f);
        Assert.Empty(gd.selectedLetters);
        Assert.False(OnScreen("AnswerLetter1"));
        Assert.True(Find(first).GetComponent<Button>().interactable);
        Spell(Answer);
        Assert.True(gd.LevelDone0[0]);
    }

    [Fact]
    public void WrongAnswerShakesAndResets()
    {
        Open(0);
        // The reversed word uses the same letters, so the letters alone cannot make the answer
        // right.
        Spell(new string(Answer.Reverse().ToArray()));
        Assert.True(Heard("anim AnswerPanel AnswerWrongShake"));
        Assert.True(Heard("sound GameUpdateObj error"));
        Assert.Empty(gd.selectedLetters);
        Assert.False(OnScreen("AnswerLetter1"));
        // Letter buttons are matched by the name prefix "Letter", with LetterPanel excluded, and
        // all of them must be tappable again.
        Assert.All(Player.Live().Where(g => g.name.StartsWith("Letter") && g.name != "LetterPanel"), g => Assert.True(g.GetComponent<Button>().interactable));
        Assert.False(gd.LevelDone0[0]);
        Assert.Equal(0, gd.ChaosCoinAmount);
    }

    [Theory]
    [InlineData(0, 0, 1)]
    [InlineData(0, 1, 5)]
    [InlineData(1, 2, 10)]
    public void RightAnswerPaysByModeThenShowsTheNextPicture(int category, int mode, int coins)
    {
        // Each row gives a category, a mode index (0 bronze, 1 silver, 2 gold) and the coins the
        // mode pays: 1, 5 or 10.
        Open(category, mode);
        Spell(Answer);
        Assert.Equal(coins, gd.ChaosCoinAmount);
        int[] stars = mode == 0 ? gd.bronzeStarAmount : mode == 1 ? gd.silverStarAmount : gd.goldStarAmount;
        Assert.Equal(1, stars[category]);
        // Exactly one star is awarded in total across the three tallies.
        Assert.Equal(1, gd.bronzeStarAmount.Sum() + gd.silverStarAmount.Sum() + gd.goldStarAmount.Sum());
        Assert.True(gd.GetLevelDone(category * 3 + mode)[0]);
        Assert.True(Heard("sound GameUpdateObj coin"));
        Assert.True(Heard("anim StarReward1 StarReward"));
        Assert.False(Heard("ad video"));
        // The counter keeps showing the solved picture until the 2.5-second wait ends; then
        // picture 2 loads with its answer slots empty.
        Assert.Equal("1 / 20", TextOf("PicCount"));
        Wait(2.5f);
        Assert.Equal("2 / 20", TextOf("PicCount"));
        Assert.Null(Find("AnswerLetter1").GetComponent<Image>().sprite);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AdAfterPictureFourUnlessPurchased(bool purchased)
    {
        // purchaseMade is set before Open, so the puzzle screen starts with that value.
        gd.purchaseMade = purchased;
        Open(0, 0, 3);
        Assert.Equal("4 / 20", TextOf("PicCount"));
        Spell(Answer);
        // Solving picture 4 plays the video ad only when nothing has been purchased; the coin is
        // paid either way.
        Assert.Equal(!purchased, Heard("ad video"));
        Assert.Equal(1, gd.ChaosCoinAmount);
    }

    [Fact]
    public void PictureTwentyCompletesTheModeAndReturnsToTheMenu()
    {
        Open(0, 0, 19);
        Spell(Answer);
        // Finishing bronze pays 21 coins: the picture's single coin plus 20 more for the completed
        // mode.
        Assert.Equal(21, gd.ChaosCoinAmount);
        Assert.Equal(1, gd.achievValue[6]);
        // Play Games receives an unlock for achievement_7 and an increment of 20 for
        // achievement_1.
        Assert.Contains("unlock achievement_7", PlayGamesPlatform.Instance.Requests);
        Assert.Contains("increment achievement_1 20", PlayGamesPlatform.Instance.Requests);
        Assert.True(OnScreen("ModeCompPanel"));
        Wait(2.5f);
        // After 2.5 seconds whichScene is 1, and the main menu marks bronze complete and silver
        // not.
        Assert.Equal(1, gd.whichScene);
        Assert.NotNull(Find("MainMenu"));
        Assert.Equal(gd.Comp, Player.Find("BronzeComp", 1).GetComponent<Image>().color);
        Assert.Equal(gd.NotComp, Player.Find("SilverComp", 1).GetComponent<Image>().color);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void FinishingAllThreeModesUnlocksTheNextCategory(int lastMode, bool unlocked)
    {
        // Open marks all earlier modes done. With lastMode 2, solving picture 20 completes all
        // three modes of category 0 and unlocks category 1; with lastMode 1, gold is still
        // unfinished.
        Open(0, lastMode, 19);
        Spell(Answer);
        Wait(2.5f);
        Assert.Equal(unlocked, !gd.catLocked[1]);
        Assert.Equal(unlocked, gd.catComp1);
        Assert.Equal(unlocked, Find("Lock") == null);
    }
}
