/*
 * Builds each scene's objects in code and registers the two builders under the names Player loads
 * them by. MainMenuScene fills GameData with one named sprite or clip for each slot its arrays
 * expect, then makes the menu bar, star totals, category list and achievement list. GameScene
 * makes the canvas labels, the answer and letter panels, the particle movers, and the hint and
 * menu buttons. Both end with PopUp, so each scene gets its own achievement notice. Every object
 * goes through Make, which parents it and sets its local position; Label, Picture, Particles and
 * Template wrap Make, and Set fills numbered fields by reflection. Positions matter to
 * Game.Screen, which skips anything whose world x or y is 1000 or more from the origin.
 */
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes that the Unity editor would hold, built in code: the objects the scripts find by
/// name, every public reference they read, and blank placeholder art and sound named after what
/// they show. Templates are prefabs, outside the scene.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The names here must match the strings given to Player.Load, such as "MainMenuScene" in
        // Game.Start.
        Player.Register("MainMenuScene", MainMenuScene);
        Player.Register("GameScene", GameScene);
    }

    static void MainMenuScene()
    {
        // The loops below write into GameData's own arrays, whose lengths are fixed there: 27
        // letter slots, 20 level pictures and 35 achievement icons. A loop bound larger than those
        // would run past the end.
        GameData gd = Make("GameData").AddComponent<GameData>();
        for (int i = 0; i < 26; i++)
        {
            // (char)('A' + i) gives A for i = 0 through Z for i = 25, so LetterImages[2] is named
            // C, the index GetLetterImage computes as letter - 'A'.
            gd.LetterImages[i] = Art(((char)('A' + i)).ToString());
        }
        // Slot 26 holds the space, the one character GetLetterImage maps outside the A to Z
        // offset.
        gd.LetterImages[26] = Art("space");
        for (int i = 0; i < 20; i++)
        {
            // Names run from pic1 to pic20 for indexes 0 to 19, one for each picture of a level.
            gd.LevelPics[i] = Art("pic" + (i + 1));
        }
        // Sized from LevelName rather than a constant, so with its two categories this holds
        // "Animals icon" and "Food icon".
        gd.SelectIconImage = new Sprite[gd.LevelName.Length];
        for (int i = 0; i < gd.LevelName.Length; i++)
        {
            gd.SelectIconImage[i] = Art(gd.LevelName[i] + " icon");
        }
        for (int i = 0; i < 35; i++)
        {
            // Numbered 1 to 35 in the order of GameData.achievTitle, so index 0 is named
            // achievement 1.
            gd.AchievIcon[i] = Art("achievement " + (i + 1));
        }
        // There is one sprite for each value that appears in GameData.achievWorth, which holds
        // only 5, 10, 25, 60 and 100.
        gd.AchievIconBronze = Art("worth 5");
        gd.AchievIconSilver = Art("worth 10");
        gd.AchievIconGold = Art("worth 25");
        gd.AchievIconGold60 = Art("worth 60");
        gd.AchievIconGold100 = Art("worth 100");
        gd.bronzeStarImage = Art("bronze star");
        gd.silverStarImage = Art("silver star");
        gd.goldStarImage = Art("gold star");
        gd.sfxBtnClick = Sound("click");
        gd.sfxError = Sound("error");
        gd.sfxCoin = Sound("coin");
        gd.sfxCamera = Sound("camera");
        gd.musicStar = Sound("star");
        gd.musicIntro = Sound("intro");

        // MenuBar, AchievMenu, CatList and AchievList are children of MainMenu, so their positions
        // are offsets from it. With MainMenu at the origin, those offsets equal world positions.
        GameObject menu = Make("MainMenu");
        menu.AddComponent<Animation>();
        menu.AddComponent<MainMenu>();

        MenuBar bar = Make("MenuBar", menu, 0, 400).AddComponent<MenuBar>();
        bar.coinAmount = Label("CoinAmount", bar.gameObject, 40, 0);
        // BankSpark sits at the bar's own origin, so its world position is (0, 400), and
        // CoinAmount ends up at (40, 400).
        bar.gameObject.AddComponent<ChaosBankSpark>().chaosBankSpark = Picture("BankSpark", bar.gameObject, "spark", 0, 0);
        GoldCoinAnim coin = Make("GoldCoin", bar.gameObject, -40, 0).AddComponent<GoldCoinAnim>();
        coin.coinImage = Picture("CoinGlint", coin.gameObject, "coin", 0, 0);

        AchievMenu stars = Make("AchievMenu", menu, 0, 300).AddComponent<AchievMenu>();
        stars.starTotal = Label("StarTotal", stars.gameObject, 0, 0);
        stars.bronzeStarTotal = Label("BronzeStarTotal", stars.gameObject, -150, -40);
        stars.silverStarTotal = Label("SilverStarTotal", stars.gameObject, 0, -40);
        stars.goldStarTotal = Label("GoldStarTotal", stars.gameObject, 150, -40);
        stars.pointsEarned = Label("PointsEarned", stars.gameObject, 0, -80);

        CatSpawn cats = Make("CatList", menu, 0, 100).AddComponent<CatSpawn>();
        cats.ScrollWindow = Make("CatWindow", cats.gameObject, 0, 0);
        cats.ScrollWindowSize = (RectTransform)cats.ScrollWindow.transform;
        // CategoryRow is a template. Every label and picture below is a child of it rather than of
        // CatList, and CatSpawn gets both the template and references to its parts.
        cats.SelectIcon = Template("CategoryRow");
        cats.SelectIcon.AddComponent<AudioSource>();
        cats.SLB = cats.SelectIcon.AddComponent<SelectLevelBtn>();
        // Null art leaves the sprite empty. Game.Screen lists an image only when it has a sprite,
        // so this icon stays unlisted until a script sets one.
        cats.SelectIconImage = Picture("CatIcon", cats.SelectIcon, null, -200, 0);
        cats.SelectName = Label("CatName", cats.SelectIcon, -100, 0);
        cats.SelectBronzeAmount = Label("BronzeAmount", cats.SelectIcon, 0, 0);
        cats.SelectSilverAmount = Label("SilverAmount", cats.SelectIcon, 50, 0);
        cats.SelectGoldAmount = Label("GoldAmount", cats.SelectIcon, 100, 0);
        // For the lock only the GameObject is stored, while the medal images below keep their
        // Image component.
        cats.LockImage = Picture("Lock", cats.SelectIcon, "lock", 200, 0).gameObject;
        cats.BronzeComp = Picture("BronzeComp", cats.SelectIcon, "bronze medal", 0, -30);
        cats.SilverComp = Picture("SilverComp", cats.SelectIcon, "silver medal", 50, -30);
        cats.GoldComp = Picture("GoldComp", cats.SelectIcon, "gold medal", 100, -30);

        AchievSpawn list = Make("AchievList", menu, 0, -200).AddComponent<AchievSpawn>();
        list.ScrollWindow = Make("AchievWindow", list.gameObject, 0, 0);
        list.ScrollWindowSize = (RectTransform)list.ScrollWindow.transform;
        // AchievRow is built the same way as CategoryRow: the template, its AchievDestroy script,
        // then its parts as children.
        list.AchievIcon = Template("AchievRow");
        list.AchievIcon.AddComponent<AchievDestroy>();
        list.AchievIconImage = Picture("AchievIcon", list.AchievIcon, null, -200, 0);
        list.AchievTitle = Label("AchievTitle", list.AchievIcon, -100, 0);
        list.WorthAmount = Picture("Worth", list.AchievIcon, null, 100, 0);
        list.progressionAmount = Label("Progress", list.AchievIcon, 200, 0);
        // ProgressSlider sits 20 units below the Progress label within the row.
        list.progressionSlider = Make("ProgressSlider", list.AchievIcon, 200, -20).AddComponent<Slider>();
        list.completedBar = Picture("NotCompleted", list.AchievIcon, "not completed", 0, 0).gameObject;

        // This scene and GameScene both end here, so each gets its own notice object.
        PopUp();
    }

    static void GameScene()
    {
        // Main Canvas is top-level, so each child's local position below is also its world
        // position.
        GameObject canvas = Make("Main Canvas");
        canvas.AddComponent<AudioSource>();
        GameUiSetup ui = canvas.AddComponent<GameUiSetup>();
        ui.GameCatTitle = Label("CatTitle", canvas, 0, 450);
        ui.CatIcon = Picture("CatIcon", canvas, null, -250, 450);
        ui.ModeTitle = Label("ModeTitle", canvas, 0, 410);
        ui.LevelTitle = Label("LevelTitle", canvas, -200, 370);
        ui.picCount = Label("PicCount", canvas, 200, 370);
        ui.CoinAmount = Label("CoinAmount", canvas, -200, 330);
        ui.CoinsPosAmount = Label("CoinsPossible", canvas, 200, 330);
        ui.TimerText = Label("Timer", canvas, 0, 330);
        ui.ClockImage = Picture("Clock", canvas, "clock", -50, 330);
        ui.gameImage = Picture("Picture", canvas, null, 0, 100);
        ui.answerText = Label("Answer", canvas, 0, -50);
        // The four SilverCover images are kept as GameObjects. They are also handed to GameUpdate
        // further down, so both scripts hold the same four objects.
        ui.SilverPicBtn1 = Picture("SilverCover1", canvas, "cover", -100, 150).gameObject;
        ui.SilverPicBtn2 = Picture("SilverCover2", canvas, "cover", 100, 150).gameObject;
        ui.SilverPicBtn3 = Picture("SilverCover3", canvas, "cover", -100, 50).gameObject;
        ui.SilverPicBtn4 = Picture("SilverCover4", canvas, "cover", 100, 50).gameObject;
        // RetryPicture is placed under TimeUpPanel, so its world position follows the panel's
        // transform.
        Image timeUp = Picture("TimeUpPanel", canvas, "time up", 0, 0);
        timeUp.gameObject.AddComponent<Animation>();
        ui.TimeUpMenu = timeUp.transform;
        ui.RetryImage = Picture("RetryPicture", timeUp.gameObject, null, 0, 0);

        GameObject updateObj = Make("GameUpdateObj");
        updateObj.AddComponent<AudioSource>();
        GameUpdate gu = updateObj.AddComponent<GameUpdate>();
        GameObject answerPanel = Make("AnswerPanel", canvas, 0, 0);
        answerPanel.AddComponent<Animation>();
        // Sixteen answer letters, matching GameData's 16-entry AnsXPos and AnsYPos.
        for (int i = 1; i <= 16; i++)
        {
            // LetterAnsObj1 to LetterAnsObj16 are separate fields rather than an array, so Set
            // writes each one by its built name.
            Set(gu, "LetterAnsObj" + i, Picture("AnswerLetter" + i, answerPanel, null, 0, 0).gameObject);
        }
        gu.SelLetterPanelObj = Make("LetterPanel", canvas, 0, 0);
        gu.SelLetImages = new Image[16];
        gu.SelLetBtns = new Button[16];
        // Index i holds letter i + 1, and each letter's Image, Button, AudioSource and
        // SelectLetterBTN share one GameObject.
        for (int i = 0; i < 16; i++)
        {
            gu.SelLetImages[i] = Picture("Letter" + (i + 1), gu.SelLetterPanelObj, null, 0, 0);
            gu.SelLetBtns[i] = gu.SelLetImages[i].gameObject.AddComponent<Button>();
            gu.SelLetBtns[i].gameObject.AddComponent<AudioSource>();
            SelectLetterBTN letter = gu.SelLetBtns[i].gameObject.AddComponent<SelectLetterBTN>();
            // The letter script points at its own transform and at the same Image that
            // SelLetImages[i] holds.
            letter.letterHitPub = letter.transform;
            letter.letterhitImage = gu.SelLetImages[i];
        }
        // Particles returns the ParticleSystem and, through out, the transform of the same object,
        // so coinPart and movingCoin belong to one GameObject.
        gu.coinPart = Particles("MovingCoin", canvas, out gu.movingCoin);
        gu.bronzeStarPart = Particles("MovingBronze", canvas, out gu.movingBronze);
        gu.silverStarPart = Particles("MovingSilver", canvas, out gu.movingSilver);
        gu.goldStarPart = Particles("MovingGold", canvas, out gu.movingGold);
        gu.bronzeStarPart1 = Particles("MovingBronze1", canvas, out gu.movingBronze1);
        gu.silverStarPart1 = Particles("MovingSilver1", canvas, out gu.movingSilver1);
        gu.goldStarPart1 = Particles("MovingGold1", canvas, out gu.movingGold1);
        gu.ModeCompCoinPart = Particles("ModeCoin", canvas, out gu.ModeCoinTrans);
        // At (-1000, -1000) on a canvas at the origin, the ad and the mode panel count as
        // off-screen for Game.Screen until they are moved nearer.
        gu.tempAd = Picture("TempAd", canvas, "ad", -1000, -1000).transform;
        gu.ModeCompTrans = Picture("ModeCompPanel", canvas, "mode complete", -1000, -1000).transform;
        gu.backSpaceBtn = Picture("BackSpace", canvas, "backspace", 250, -200).gameObject;
        gu.starReward1 = Picture("StarReward1", canvas, null, -31, -8.5f);
        gu.starReward1.gameObject.AddComponent<Animation>();
        gu.starReward2 = Picture("StarReward2", canvas, null, 31, -20.5f);
        gu.starReward2.gameObject.AddComponent<Animation>();
        gu.SilverPicBtn1 = ui.SilverPicBtn1;
        gu.SilverPicBtn2 = ui.SilverPicBtn2;
        gu.SilverPicBtn3 = ui.SilverPicBtn3;
        gu.SilverPicBtn4 = ui.SilverPicBtn4;

        GameMGR mgr = Make("GameMGR").AddComponent<GameMGR>();
        mgr.AnswerWindow = Make("AnswerSlots", canvas, 0, -130);
        mgr.AnswerIcon = Template("AnswerSlot");
        mgr.AnswerIcon.AddComponent<AudioSource>();
        mgr.ALB = mgr.AnswerIcon.AddComponent<AnswerLetterBTN>();
        // The slot template gets its Image here through ALB.thisLetter and shows the slot sprite.
        mgr.ALB.thisLetter = mgr.AnswerIcon.AddComponent<Image>();
        mgr.ALB.thisLetter.sprite = Art("slot");

        HintBtn hint = Picture("HintBtn", canvas, "hint", -250, -200).gameObject.AddComponent<HintBtn>();
        hint.gameObject.AddComponent<AudioSource>();
        // HintPanel starts at x = -1000. VideoHint, at local (0, 50), is then at world (-1000,
        // 50), so Game.Screen leaves both hint texts out until the panel moves.
        GameObject hintPanel = Make("HintPanel", canvas, -1000, 0);
        hintPanel.AddComponent<Animation>();
        hint.HintMenu = hintPanel.transform;
        hint.videoHintText = Label("VideoHint", hintPanel, 0, 50);
        hint.videoTimeText = Label("VideoTime", hintPanel, 0, -50);
        // The hint button gets the same Answer label that GameUiSetup holds, not a copy.
        hint.answerText = ui.answerText;

        GameObject back = Picture("GameMenuBtn", canvas, "menu", 250, 450).gameObject;
        back.AddComponent<AudioSource>();
        back.AddComponent<GameMenuBtn>();

        // LetterMove is held by no field, so only a lookup by name reaches it. With no art,
        // Game.Screen skips it.
        Picture("LetterMove", canvas, null, 0, 0);
        PopUp();
    }

    // The achievement notice, in both scenes.
    static void PopUp()
    {
        // The notice object itself is top-level, while its icon, title and worth are children of
        // the AchievNotice template.
        GameObject popUpObj = Make("AchievPopUp");
        popUpObj.AddComponent<AudioSource>();
        AchievPopUp popUp = popUpObj.AddComponent<AchievPopUp>();
        popUp.AchievIcon = Template("AchievNotice");
        popUp.AchievIcon.AddComponent<AchievPopUpDestroy>();
        popUp.AchievIconImage = Picture("NoticeIcon", popUp.AchievIcon, null, -100, 0);
        popUp.AchievTitle = Label("NoticeTitle", popUp.AchievIcon, 0, 0);
        popUp.WorthAmount = Picture("NoticeWorth", popUp.AchievIcon, null, 100, 0);
    }

    /// <summary>
    /// With a null parent the object stays at the top level. localPosition is measured from the
    /// parent, or from the world origin for a top-level object.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.SetParent(parent?.transform);
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    static GameObject Template(string name)
    {
        GameObject template = Make(name);
        // The template is top-level and is handed to Player.Prefab before any part is added under
        // it.
        Player.Prefab(template);
        return template;
    }

    static Text Label(string name, GameObject parent, float x, float y)
    {
        return Make(name, parent, x, y).AddComponent<Text>();
    }

    static Image Picture(string name, GameObject parent, string art, float x, float y)
    {
        Image image = Make(name, parent, x, y).AddComponent<Image>();
        // Null art means no sprite, which keeps the image out of Game.Screen.
        image.sprite = art == null ? null : Art(art);
        return image;
    }

    static ParticleSystem Particles(string name, GameObject parent, out Transform moving)
    {
        GameObject made = Make(name, parent, 0, 0);
        moving = made.transform;
        return made.AddComponent<ParticleSystem>();
    }

    // Numbered references, such as LetterAnsObj1 to LetterAnsObj16, set as the editor would.
    static void Set(object script, string field, object value)
    {
        // The field must be a public instance field of exactly that name. Otherwise GetField
        // returns null and the SetValue call throws a NullReferenceException.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public).SetValue(script, value);
    }

    /// <summary>
    /// Art and Sound make empty assets whose only content is their name, which Game.Screen prints
    /// in brackets for images.
    /// </summary>
    static Sprite Art(string name) { return new Sprite { name = name }; }

    static AudioClip Sound(string name) { return new AudioClip { name = name }; }
}
