using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartShowsTheMainMenu()
    {
        Assert.True(Heard("anim MainMenu MainMenuSlideOn"));
        Assert.Equal("0", TextOf("CoinAmount"));
        Assert.Equal("0 / 1200", TextOf("StarTotal"));
        Assert.Equal("0 / 400", TextOf("GoldStarTotal"));
        Assert.Equal("0 / 985", TextOf("PointsEarned"));
        Assert.Contains("CatName#1: Animals", Game.Screen().Values);
        Assert.Contains("CatName#2: Food", Game.Screen().Values);
    }

    [Fact]
    public void CategoryListPutsUnlockedFirstWithStarsLockAndCompletion()
    {
        // Category 0 is locked and category 1 open, and the menu is loaded again so the list is
        // rebuilt from these values.
        gd.catLocked[0] = true;
        gd.catLocked[1] = false;
        gd.silverStarAmount[1] = 7;
        // Category 1 in silver is level 1 * 3 + 1 = 4, so LevelDone4 is Food's silver; marking its
        // last picture, index 19, makes that mode count as complete.
        gd.LevelDone4[19] = true;
        Player.Load("MainMenuScene");
        Wait(0.5f);

        // The unlocked Food row comes first and the locked Animals row second, against their
        // category order.
        Assert.Equal("Food", Player.Find("CatName", 1).GetComponent<Text>().text);
        Assert.Equal("7", Player.Find("SilverAmount", 1).GetComponent<Text>().text);
        Assert.Equal("Animals", Player.Find("CatName", 2).GetComponent<Text>().text);
        // Only the second row, the locked one, has a Lock child.
        Assert.Same(Player.Find("CategoryRow", 2).transform, Player.Find("Lock", 1).transform.parent);
        Assert.Null(Player.Find("Lock", 2));
        Assert.Equal(gd.Comp, Player.Find("SilverComp", 1).GetComponent<Image>().color);
        Assert.Equal(gd.NotComp, Player.Find("BronzeComp", 1).GetComponent<Image>().color);
        Assert.Equal(gd.NotComp, Player.Find("SilverComp", 2).GetComponent<Image>().color);
        Assert.Equal(256f, ((RectTransform)Find("CatWindow").transform).sizeDelta.y);
    }

    [Fact]
    public void LockedCategoryOnlySoundsTheError()
    {
        // With no setup, the second row is locked, so the click only plays the error sound and the
        // menu scene stays.
        Click("CategoryRow#2", "SelectLevelClick");
        Wait(0.5f);
        Assert.True(Heard("sound CategoryRow error"));
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("Main Canvas"));
    }

    [Theory]
    [InlineData(0, "Bronze Mode")]
    [InlineData(1, "Silver Mode")]
    [InlineData(3, "Gold Mode")]
    public void CategoryOpensItsFirstModeNotComplete(int modesDone, string title)
    {
        // Category 0's levels are 0 * 3 + mode, so marking picture 19 of levels 0 up to modesDone
        // - 1 completes those modes; for example, modesDone 1 leaves silver open, which is level
        // 1.
        for (int m = 0; m < modesDone; m++) gd.GetLevelDone(m)[19] = true;
        Click("CategoryRow#1", "SelectLevelClick");
        Wait(0.5f);
        // With all three modes done, gold stays open, so 3 maps to mode 2.
        int mode = modesDone > 2 ? 2 : modesDone;
        Assert.Equal(mode, gd.LevelSelected);
        Assert.Same(gd.GetLevelDone(mode), gd.LevelDone);
        Assert.Equal(title, TextOf("ModeTitle"));
        // SelectLevelClick sets whichScene to 2 after asking for the game scene.
        Assert.Equal(2, gd.whichScene);
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        Open(0);
        Spell(Answer);
        Wait(3.5f);
        // Game.Start runs the game again, so the coins, pictures and stars checked below must come
        // back from gameInfo.json in the save folder.
        Game.Start();
        Assert.Equal(1, gd.ChaosCoinAmount);
        Assert.True(gd.LevelDone0[0]);
        Assert.Equal(1, gd.bronzeStarAmount[0]);
        Assert.Equal("1 / 1200", TextOf("StarTotal"));
        Assert.Equal("1", TextOf("BronzeAmount"));
        Assert.True(File.Exists(Path.Combine(folder, "gameInfo.json")));
    }

    [Fact]
    public void BackButtonReturnsToTheMainMenu()
    {
        Open(0);
        Click("GameMenuBtn", "BackClick");
        Wait(0.5f);
        Assert.Equal(1, gd.whichScene);
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("Main Canvas"));
        // After the return, only one object holding GameData is live, so the kept one is not
        // joined by a second.
        Assert.Single(Player.Live(), g => g.GetComponent<GameData>() != null);
    }

    [Fact]
    public void CoinGlintAndBankSparkChangeAlpha()
    {
        Image glint = Find("CoinGlint").GetComponent<Image>(), spark = Find("BankSpark").GetComponent<Image>();
        var glints = new System.Collections.Generic.List<float>();
        var sparks = new System.Collections.Generic.HashSet<float>();
        // 200 samples taken 0.1 s apart cover 20 s of game time.
        for (int i = 0; i < 200; i++)
        {
            Wait(0.1f);
            glints.Add(glint.color.a);
            sparks.Add(spark.color.a);
        }
        // A glint lifts the alpha above its resting 0.3 and drops it back within half a second.
        int glint1 = glints.FindIndex(a => a != 0.3f);
        // The first glint must come between the second sample and the 151st, and five samples (0.5
        // s) later the alpha is back at 0.3.
        Assert.InRange(glint1, 1, 150);
        Assert.Equal(0.3f, glints[glint1 + 5]);
        // The spark's alpha reaches 0 and takes more than five distinct values over the 20 s.
        Assert.Contains(0f, sparks);
        Assert.True(sparks.Count > 5);
    }
}
