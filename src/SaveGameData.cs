/*
 * Holds the values written to and read from a save. These are coins, rating and purchase flags,
 * completion flags, star counts for three modes, per-level done flags, volume, achievements and
 * category locks. The class is marked [Serializable], so a serializer can turn it into stored data
 * and back. Its field initializers give a new instance fixed-length arrays of false or zero
 * values. The code that copies these fields to and from the running game lives elsewhere.
 */
using System;

[Serializable]
class SaveGameData
{
    //game version
    public string version;

    //Stats saving
    public int ChaosCoinAmount;
    public bool rated;
    public bool purchaseMade;
    public bool clockPurchased;

    //cats Completed
    public bool catComp1;
    /// <summary>
    /// catComp1 to catComp20 are twenty separate fields, not an array, so each one must be read and
    /// written by name.
    /// </summary>
    public bool catComp2;
    public bool catComp3;
    public bool catComp4;
    public bool catComp5;
    public bool catComp6;
    public bool catComp7;
    public bool catComp8;
    public bool catComp9;
    public bool catComp10;
    public bool catComp11;
    public bool catComp12;
    public bool catComp13;
    public bool catComp14;
    public bool catComp15;
    public bool catComp16;
    public bool catComp17;
    public bool catComp18;
    public bool catComp19;
    public bool catComp20;

    //Games completed / Star systems
    public int[] gameEC = new int[51];

    /// <summary>
    /// Each mode keeps 20 entries. The game screen treats modes 0, 1 and 2 as Bronze, Silver and
    /// Gold.
    /// </summary>
    public int[] bronzeStarAmount = new int[20];
    public int[] silverStarAmount = new int[20];
    public int[] goldStarAmount = new int[20];

    //Level Done arrays
    public bool[] LevelDone0 = new bool[20];
    /// <summary>
    /// LevelDone0 through LevelDone59 make sixty arrays of twenty flags each. Twenty is also the
    /// picture total the game screen shows as "/ 20".
    /// </summary>
    public bool[] LevelDone1 = new bool[20];
    public bool[] LevelDone2 = new bool[20];
    public bool[] LevelDone3 = new bool[20];
    public bool[] LevelDone4 = new bool[20];
    public bool[] LevelDone5 = new bool[20];
    public bool[] LevelDone6 = new bool[20];
    public bool[] LevelDone7 = new bool[20];
    public bool[] LevelDone8 = new bool[20];
    public bool[] LevelDone9 = new bool[20];
    public bool[] LevelDone10 = new bool[20];
    public bool[] LevelDone11 = new bool[20];
    public bool[] LevelDone12 = new bool[20];
    public bool[] LevelDone13 = new bool[20];
    public bool[] LevelDone14 = new bool[20];
    public bool[] LevelDone15 = new bool[20];
    public bool[] LevelDone16 = new bool[20];
    public bool[] LevelDone17 = new bool[20];
    public bool[] LevelDone18 = new bool[20];
    public bool[] LevelDone19 = new bool[20];
    public bool[] LevelDone20 = new bool[20];
    public bool[] LevelDone21 = new bool[20];
    public bool[] LevelDone22 = new bool[20];
    public bool[] LevelDone23 = new bool[20];
    public bool[] LevelDone24 = new bool[20];
    public bool[] LevelDone25 = new bool[20];
    public bool[] LevelDone26 = new bool[20];
    public bool[] LevelDone27 = new bool[20];
    public bool[] LevelDone28 = new bool[20];
    public bool[] LevelDone29 = new bool[20];
    public bool[] LevelDone30 = new bool[20];
    public bool[] LevelDone31 = new bool[20];
    public bool[] LevelDone32 = new bool[20];
    public bool[] LevelDone33 = new bool[20];
    public bool[] LevelDone34 = new bool[20];
    public bool[] LevelDone35 = new bool[20];
    public bool[] LevelDone36 = new bool[20];
    public bool[] LevelDone37 = new bool[20];
    public bool[] LevelDone38 = new bool[20];
    public bool[] LevelDone39 = new bool[20];
    public bool[] LevelDone40 = new bool[20];
    public bool[] LevelDone41 = new bool[20];
    public bool[] LevelDone42 = new bool[20];
    public bool[] LevelDone43 = new bool[20];
    public bool[] LevelDone44 = new bool[20];
    public bool[] LevelDone45 = new bool[20];
    public bool[] LevelDone46 = new bool[20];
    public bool[] LevelDone47 = new bool[20];
    public bool[] LevelDone48 = new bool[20];
    public bool[] LevelDone49 = new bool[20];
    public bool[] LevelDone50 = new bool[20];
    public bool[] LevelDone51 = new bool[20];
    public bool[] LevelDone52 = new bool[20];
    public bool[] LevelDone53 = new bool[20];
    public bool[] LevelDone54 = new bool[20];
    public bool[] LevelDone55 = new bool[20];
    public bool[] LevelDone56 = new bool[20];
    public bool[] LevelDone57 = new bool[20];
    public bool[] LevelDone58 = new bool[20];
    public bool[] LevelDone59 = new bool[20];

    /// <summary>
    /// A new save starts at full volume 1. The game screen plays its music only when this is above
    /// 0.
    /// </summary>
    public float audioVolume = 1;

    //Achievements
    public bool[] AchievComplete = new bool[35];
    /// <summary>
    /// AchievComplete, AchievShown and achievValue all have 35 slots, so one achievement index
    /// refers to the same slot in each of them.
    /// </summary>
    public bool[] AchievShown = new bool[35];
    public int[] achievValue = new int[35];

    //CatLockedArray
    public bool[] catLocked = new bool[20];
}
