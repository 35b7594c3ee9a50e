using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game has one player and one GameData, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run of the start program, saving into a folder of its own, and fails on
/// any exception a script threw.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

    protected Play()
    {
        Directory.CreateDirectory(folder);
        Application.persistentDataPath = folder;
        Game.Start();
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
        Assert.Empty(Player.Errors);
    }

    protected static GameData gd => GameData.Instance;

    protected static void Click(string target, string method) { Assert.Null(Game.Click(target, method)); }

    protected static void Wait(float seconds) { Player.Run(seconds); }

    protected static GameObject Find(string name) { return Player.Find(name, 1); }

    protected static string TextOf(string name) { return Find(name).GetComponent<Text>().text; }

    protected static bool OnScreen(string name)
    {
        GameObject g = Find(name);
        return g != null && Math.Abs(g.transform.position.x) < 1000 && Math.Abs(g.transform.position.y) < 1000;
    }

    protected static string Answer => gd.LevelAnswers[gd.WhichPic(gd.LevelDone)];

    // Opens a category at a mode and picture: earlier modes and pictures are marked done first.
    protected static void Open(int category, int mode = 0, int picture = 0)
    {
        gd.catLocked[category] = false;
        for (int m = 0; m < mode; m++) Array.Fill(gd.GetLevelDone(category * 3 + m), true);
        Array.Fill(gd.GetLevelDone(category * 3 + mode), true, 0, picture);
        Click("CategoryRow#" + (category + 1), "SelectLevelClick");
        Wait(0.5f);
    }

    // The first button holding that letter that can still be tapped.
    protected static string Button(char letter)
    {
        return Player.Live().First(g => g.GetComponent<SelectLetterBTN>()?.whichLetter == letter
            && g.GetComponent<Button>().interactable).name;
    }

    protected static void Spell(string word)
    {
        foreach (char letter in word)
        {
            Click(Button(letter), "LetterClick");
            Wait(1f);
        }
    }

    protected static bool Heard(string played) { return Player.Played.Contains(played); }
}
