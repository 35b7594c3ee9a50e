/*
 * Holds the game's persistent state, content tables and save file in one component, which scripts
 * reach through the static Instance. Awake keeps the first copy across scene loads and fills it
 * from gameInfo.json, and Save writes it back; both directions copy fields by name through
 * reflection between this class and SaveGameData. Per-level progress lives in sixty numbered
 * LevelDone arrays addressed as category * 3 + mode. IsCatComp calls GetLastModeDone, which calls
 * GetLevelDone, to decide whether a category is complete and to unlock the next. Update recomputes
 * achievement points and progress fractions every frame from the parallel 35-entry achievement
 * arrays, and the two achievement methods pass ids on to PlayGamesPlatform.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using GooglePlayGames;

/// <summary>
/// The game's shared state, content and save file. One copy lives for the whole run: it is made in
/// the main menu scene, kept across scene loads, and a later copy removes itself.
/// </summary>
public class GameData : MonoBehaviour
{
    /// <summary>
    /// Set in Awake by the first copy. Any copy made while it is already set destroys itself
    /// instead.
    /// </summary>
    public static GameData Instance;

    //game version
    public string version = "1.0";

    //Stats saving
    public int ChaosCoinAmount;
    public bool rated;
    public bool purchaseMade;
    public bool clockPurchased;
    public float audioVolume = 1;

    //current level and screen
    public int coinsPossible;
    public int GameMode;
    /// <summary>
    /// The level index, category * 3 + mode, which IsCatComp divides by 3 to get the category.
    /// </summary>
    public int LevelSelected;
    public int whichScene;
    public bool[] LevelDone;
    public string[] LevelAnswers;

    //answer being spelled
    public int hitCount;
    public string selectedLetters = string.Empty;
    public char backSpaceLetter;
    public bool backSpaceHit;
    public bool canBackSpace;
    public bool SelAnsIsMov;
    public bool answerChecked;
    public bool AnsWrong;
    /// <summary>
    /// Sixteen entries, one for each answer letter object made in the game scene. The longest
    /// answer in AllLevelAnswers, HIPPOPOTAMUS, has 12 letters.
    /// </summary>
    public float[] AnsXPos = new float[16];
    public float[] AnsYPos = new float[16];

    //hints used, and the answer letters they have placed
    public bool hintUsed1;
    public bool hintUsed2;
    public bool hintUsed3;
    public bool hintUsed4;
    public bool hintUsed5;
    public bool hintUsed6;
    public bool hintUsed7;
    public bool hintUsed8;
    public bool hintUsed9;
    public bool hintUsed10;
    public bool hintUsed11;
    public bool hintUsed12;
    public bool hintUsed13;
    public bool hintUsed14;
    public bool hintUsed15;
    public bool hintUsed16;
    public bool hintUsed17;
    public bool letterFound1;
    public bool letterFound2;
    public bool letterFound3;
    public bool letterFound4;
    public bool letterFound5;
    public bool letterFound6;
    public bool letterFound7;
    public bool letterFound8;
    public bool letterFound9;
    public bool letterFound10;
    public bool letterFound11;
    public bool letterFound12;
    public bool letterFound13;
    public bool letterFound14;
    public bool letterFound15;
    public bool letterFound16;
    public bool ClearHint1;
    public bool ClearHint2;
    public bool ClearHint3;
    public bool ClearHint4;
    public bool ClearHint5;
    public bool ClearHint6;
    public bool ClearHint7;
    public bool ClearHint8;
    public bool ClearHint9;
    public bool ClearHint10;
    public bool ClearHint11;
    public bool ClearHint12;
    public bool ClearHint13;
    public bool ClearHint14;
    public bool ClearHint15;
    public bool ClearHint16;
    public bool ClearHint17;
    public bool clearFound1;
    public bool clearFound2;
    public bool clearFound3;
    public bool clearFound4;
    public bool clearFound5;
    public bool clearFound6;
    public bool clearFound7;
    public bool clearFound8;
    public bool clearFound9;
    public bool clearFound10;
    public bool clearFound11;
    public bool clearFound12;
    public bool clearFound13;
    public bool clearFound14;
    public bool clearFound15;
    public bool clearFound16;
    public bool Done2;
    public bool Done3;
    public bool Done4;
    public bool Done5;
    public bool Done6;
    public bool Done7;
    public bool Done8;
    public bool Done9;
    public bool Done10;
    public bool Done11;
    public bool Done12;
    public bool Done13;
    public bool Done14;
    public bool Done15;
    public bool Done16;

    //cats Completed
    public bool catComp1;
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

    //category list, set by GetLastModeDone and CatSpawn
    public bool ModeCompB;
    public bool ModeCompS;
    public bool ModeCompG;
    public List<int> UnlockedAmount = new List<int>();
    public List<int> lockedAmount = new List<int>();

    //Games completed / Star systems, one entry per category
    public int[] gameEC = new int[51];
    /// <summary>
    /// One count for each category, 20 entries like catLocked.
    /// </summary>
    public int[] bronzeStarAmount = new int[20];
    public int[] silverStarAmount = new int[20];
    public int[] goldStarAmount = new int[20];

    //Level Done arrays, level = category * 3 + mode
    public bool[] LevelDone0 = new bool[20];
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

    //CatLockedArray, a new game has every category but the first locked
    public bool[] catLocked = { false, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true };

    //categories and the answers of their levels: bronze, silver, gold of each category in turn
    public string[] LevelName = { "Animals", "Food" };
    /// <summary>
    /// Indexed first by level, category * 3 + mode, then by picture: AllLevelAnswers[4][0] is TEA,
    /// the first Food silver answer. Each answer uses only upper-case letters, which is what
    /// GetLetterImage expects.
    /// </summary>
    public string[][] AllLevelAnswers =
    {
        // Animals, bronze mode (level 0)
        new string[] { "CAT", "DOG", "COW", "PIG", "HEN", "DUCK", "GOAT", "LION", "BEAR", "WOLF",
                       "HORSE", "SHEEP", "TIGER", "ZEBRA", "MOUSE", "RABBIT", "MONKEY", "GIRAFFE", "ELEPHANT", "CROCODILE" },
        // Animals, silver mode (level 1)
        new string[] { "FROG", "SNAKE", "EAGLE", "SHARK", "WHALE", "CAMEL", "PANDA", "KOALA", "LLAMA", "OTTER",
                       "BEAVER", "DONKEY", "TURTLE", "PARROT", "PENGUIN", "DOLPHIN", "OCTOPUS", "SQUIRREL", "BUTTERFLY", "RHINOCEROS" },
        // Animals, gold mode (level 2)
        new string[] { "ANT", "BEE", "OWL", "BAT", "YAK", "SEAL", "CRAB", "DEER", "MOLE", "MOOSE",
                       "SLOTH", "HYENA", "BADGER", "JAGUAR", "CHEETAH", "GORILLA", "HEDGEHOG", "FLAMINGO", "CHIMPANZEE", "HIPPOPOTAMUS" },
        // Food, bronze mode (level 3)
        new string[] { "EGG", "PIE", "HAM", "JAM", "RICE", "CAKE", "SOUP", "MILK", "BREAD", "APPLE",
                       "PASTA", "PIZZA", "BURGER", "BANANA", "CARROT", "CHEESE", "ORANGE", "SANDWICH", "SPAGHETTI", "STRAWBERRY" },
        // Food, silver mode (level 4)
        new string[] { "TEA", "FIG", "PEA", "NUT", "CORN", "LIME", "PEAR", "PLUM", "LEMON", "GRAPE",
                       "MANGO", "ONION", "TOMATO", "POTATO", "CHERRY", "BUTTER", "COOKIE", "PANCAKE", "PINEAPPLE", "WATERMELON" },
        // Food, gold mode (level 5)
        new string[] { "OAT", "YAM", "BUN", "KIWI", "TACO", "TOFU", "BEAN", "SALAD", "HONEY", "BACON",
                       "SUSHI", "MUFFIN", "PEPPER", "WAFFLE", "NOODLES", "AVOCADO", "BROCCOLI", "CUCUMBER", "BLUEBERRY", "CAULIFLOWER" },
    };

    //Achievements
    public bool[] AchievComplete = new bool[35];
    public bool[] AchievShown = new bool[35];
    /// <summary>
    /// Progress toward achievMaxValue. NonIncrementAchiev unlocks an achievement once its value
    /// reaches that maximum.
    /// </summary>
    public int[] achievValue = new int[35];
    public float[] achievSliderValue = new float[35];
    public int achievEarnedValue;
    public int achievTotalValue;
    public bool achievDestroy;
    public List<int> achievUnlockedAmount = new List<int>();
    public List<int> achievLockAmount = new List<int>();
    public string[] achievTitle =
    {
        "Earn 100 Chaos Coins",
        "Earn 500 Chaos Coins",
        "Earn 2000 Chaos Coins",
        "10 Silver Answers Worth 2 Coins or More",
        "50 Silver Answers Worth 2 Coins or More",
        "10 Gold Answers Worth 8 Coins or More",
        "Complete a Bronze Mode",
        "Complete 2 Bronze Modes",
        "Complete 5 Bronze Modes",
        "Complete a Silver Mode",
        "Complete 2 Silver Modes",
        "Complete 5 Silver Modes",
        "Complete a Gold Mode",
        "Complete 2 Gold Modes",
        "Complete 5 Gold Modes",
        "Secret Achievement 1",
        "Secret Achievement 2",
        "Secret Achievement 3",
        "Use a Hint",
        "Use 10 Hints",
        "Use 50 Hints",
        "Secret Achievement 4",
        "Secret Achievement 5",
        "Secret Achievement 6",
        "First Bronze Answer",
        "25 Bronze Answers",
        "100 Bronze Answers",
        "First Silver Answer",
        "25 Silver Answers",
        "100 Silver Answers",
        "First Gold Answer",
        "25 Gold Answers",
        "100 Gold Answers",
        "250 Answers",
        "500 Answers",
    };
    /// <summary>
    /// Points for each achievement. They sum to 985, the achievTotalValue that Update recomputes
    /// every frame.
    /// </summary>
    public int[] achievWorth =
    {
        5, 10, 25, 10, 25, 25, 10, 25, 60, 10, 25, 60, 25, 60, 100,
        10, 25, 60, 5, 10, 25, 10, 25, 60, 5, 10, 25, 5, 10, 25,
        5, 10, 25, 60, 100,
    };
    /// <summary>
    /// Every entry is at least 1, so Update's division by this value is never a division by zero.
    /// </summary>
    public int[] achievMaxValue =
    {
        100, 500, 2000, 10, 50, 10, 1, 2, 5, 1, 2, 5, 1, 2, 5,
        1, 1, 1, 1, 10, 50, 1, 1, 1, 1, 25, 100, 1, 25, 100,
        1, 25, 100, 250, 500,
    };
    /// <summary>
    /// One id for each achievement, in the same index order as achievTitle.
    /// </summary>
    public string[] googleAchievString =
    {
        "achievement_1", "achievement_2", "achievement_3", "achievement_4", "achievement_5", "achievement_6", "achievement_7",
        "achievement_8", "achievement_9", "achievement_10", "achievement_11", "achievement_12", "achievement_13", "achievement_14",
        "achievement_15", "achievement_16", "achievement_17", "achievement_18", "achievement_19", "achievement_20", "achievement_21",
        "achievement_22", "achievement_23", "achievement_24", "achievement_25", "achievement_26", "achievement_27", "achievement_28",
        "achievement_29", "achievement_30", "achievement_31", "achievement_32", "achievement_33", "achievement_34", "achievement_35",
    };

    //colours
    public Color OnColor = new Color(1f, 1f, 1f, 1f);
    public Color OffColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    public Color NotComp = new Color(0.3f, 0.3f, 0.3f, 1f);
    public Color Comp = new Color(1f, 1f, 1f, 1f);
    public Color BronzeColor = new Color(0.8f, 0.5f, 0.2f, 1f);
    public Color SilverColor = new Color(0.75f, 0.75f, 0.75f, 1f);
    public Color GoldColor = new Color(1f, 0.84f, 0f, 1f);

    //art, set by the scene: letters A-Z then the space
    public Sprite[] LetterImages = new Sprite[27];
    public Sprite[] LevelPics = new Sprite[20];
    /// <summary>
    /// Sized by the scene from LevelName rather than here.
    /// </summary>
    public Sprite[] SelectIconImage;
    public Sprite[] AchievIcon = new Sprite[35];
    public Sprite AchievIconBronze;
    public Sprite AchievIconSilver;
    public Sprite AchievIconGold;
    public Sprite AchievIconGold60;
    public Sprite AchievIconGold100;
    public Sprite bronzeStarImage;
    public Sprite silverStarImage;
    public Sprite goldStarImage;

    //sound, set by the scene
    public AudioClip sfxBtnClick;
    public AudioClip sfxError;
    public AudioClip sfxCoin;
    public AudioClip sfxCamera;
    public AudioClip musicStar;
    public AudioClip musicIntro;

    /// <summary>
    /// The first copy becomes the instance, is kept across scene loads and loads the save; any later
    /// copy removes itself.
    /// </summary>
    void Awake()
    {
        // The check Instance != this lets the instance itself pass if Awake runs on it again. A
        // second GameData destroys its whole GameObject and returns before it can take over
        // Instance or load.
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        // Kept across scene loads, so the state made in the main menu is still there in the game
        // scene.
        DontDestroyOnLoad(this.gameObject);
        // Only the copy that stays loads. With no save, the fields keep their initial values, a
        // new game with only the first category unlocked.
        Load();
    }

    // Update is called once per frame
    void Update()
    {
        // Achievement points and progress, read by AchievMenu and AchievSpawn.
        achievEarnedValue = 0;
        // Both totals restart at zero every frame, so they reflect AchievComplete as it is now
        // rather than a running sum.
        achievTotalValue = 0;
        for (int i = 0; i < achievWorth.Length; i++)
        {
            achievTotalValue += achievWorth[i];
            if (AchievComplete[i])
            {
                achievEarnedValue += achievWorth[i];
            }
            // The float cast keeps the fraction: with achievValue[0] = 50 and a maximum of 100 the
            // result is 0.5, where integer division would give 0. A value past its maximum gives
            // more than 1.
            achievSliderValue[i] = (float)achievValue[i] / achievMaxValue[i];
        }
    }

    /// <summary>
    /// Index of the first picture not yet done; 0 when all are done.
    /// </summary>
    public int WhichPic(bool[] done)
    {
        // For example, true, true, false, ... returns 2. An array that is all true also returns 0,
        // the same as one whose first entry is not done.
        for (int i = 0; i < done.Length; i++)
        {
            if (!done[i])
            {
                return i;
            }
        }
        return 0;
    }

    public Sprite GetLetterImage(char letter)
    {
        if (letter == ' ')
        {
            return LetterImages[26];
        }
        // 'C' - 'A' is 2, the C sprite. Any character other than A to Z or the space falls outside
        // these 27 slots.
        return LetterImages[letter - 'A'];
    }

    // The saved LevelDone array of a level itself, so marking a picture done marks the save.
    public bool[] GetLevelDone(int level)
    {
        // The field name is built from the number, so level 5 reads LevelDone5, and levels outside
        // 0 to 59 have no such field. The array returned is the field's own array, so marking an
        // entry in it changes what Save writes.
        return (bool[])typeof(GameData).GetField("LevelDone" + level).GetValue(this);
    }

    /// <summary>
    /// A mode is complete when its last picture is done; cat is the category.
    /// </summary>
    public void GetLastModeDone(int cat)
    {
        // Index 19 is the last of the 20 pictures. For cat 1 these lines read LevelDone3,
        // LevelDone4 and LevelDone5.
        ModeCompB = GetLevelDone(cat * 3)[19];
        ModeCompS = GetLevelDone(cat * 3 + 1)[19];
        ModeCompG = GetLevelDone(cat * 3 + 2)[19];
    }

    /// <summary>
    /// When all three modes of the selected category are complete, marks it complete and unlocks the
    /// next category, if there is one.
    /// </summary>
    public void IsCatComp()
    {
        // Integer division gives the category: LevelSelected 5 is category 1, mode 2.
        int cat = LevelSelected / 3;
        GetLastModeDone(cat);
        if (ModeCompB && ModeCompS && ModeCompG)
        {
            // The field name uses cat + 1, so category 1 sets catComp2.
            typeof(GameData).GetField("catComp" + (cat + 1)).SetValue(this, true);
            // With two categories, finishing category 0 clears catLocked[1]. Finishing category 1
            // unlocks nothing, because 2 is not below LevelName.Length.
            if (cat + 1 < LevelName.Length)
            {
                catLocked[cat + 1] = false;
            }
        }
    }

    public void IncrementAchiev(string id, int steps)
    {
        // The success value passed to the callback is not used.
        PlayGamesPlatform.Instance.IncrementAchievement(id, steps, (bool success) => { });
    }

    // Unlocks the achievement once its value x has reached its maximum.
    public void NonIncrementAchiev(string id, int x)
    {
        // x indexes the local arrays, while id is sent to PlayGamesPlatform as given.
        if (achievValue[x] >= achievMaxValue[x])
        {
            PlayGamesPlatform.Instance.UnlockAchievement(id, (bool success) => { });
        }
    }

    /// <summary>
    /// Writes the fields that SaveGameData holds, under the same names, to gameInfo.json.
    /// </summary>
    public void Save()
    {
        // Each public field of SaveGameData needs a public GameData field of the same name and a
        // matching type. Otherwise GetField returns null or SetValue throws.
        SaveGameData data = new SaveGameData();
        foreach (FieldInfo field in typeof(SaveGameData).GetFields())
        {
            // Array fields are copied as references, so JsonUtility serialises GameData's own
            // arrays.
            field.SetValue(data, typeof(GameData).GetField(field.Name).GetValue(this));
        }
        // Each call overwrites the whole file under persistentDataPath, the same path that Load
        // reads.
        File.WriteAllText(Application.persistentDataPath + "/gameInfo.json", JsonUtility.ToJson(data));
    }

    void Load()
    {
        string path = Application.persistentDataPath + "/gameInfo.json";
        if (File.Exists(path))
        {
            // JsonUtility.FromJson fills a new SaveGameData. Fields absent from the JSON keep
            // SaveGameData's own defaults, and those defaults are then copied over GameData's
            // values.
            SaveGameData data = JsonUtility.FromJson<SaveGameData>(File.ReadAllText(path));
            foreach (FieldInfo field in typeof(SaveGameData).GetFields())
            {
                // The name-matching rule from Save applies here in the other direction.
                typeof(GameData).GetField(field.Name).SetValue(this, field.GetValue(data));
            }
        }
    }
}
