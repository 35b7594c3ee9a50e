/*
 * Sets up the game screen from the shared GameData: mode title, level title, current picture and
 * answer, and music. It also runs the Gold mode countdown. Start does the one-time setup, and in
 * mode 2 it launches the one-second Wait coroutine. Wait calls CountDown, and CountDown calls
 * Start again until time runs out, so each Start call after the first only schedules the next
 * tick. CountDown lowers gd.coinsPossible as time passes, and Update copies that value to the
 * screen every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameUiSetup : MonoBehaviour
{

    private GameData gd;

    public Text GameCatTitle;
    public Text ModeTitle;
    public Text LevelTitle;
    public Image CatIcon;
    public Text CoinsPosAmount;

    public Text TimerText;
    public Image ClockImage;

    public Text CoinAmount;

    public Image gameImage;

    public Text answerText;
    public Image RetryImage;

    public Text picCount;

    public GameObject SilverPicBtn1;
    public GameObject SilverPicBtn2;
    public GameObject SilverPicBtn3;
    public GameObject SilverPicBtn4;

    /// <summary>
    /// Remaining Gold mode time. Seconds only ever becomes 60 and then steps down by 1, so it stays
    /// a whole number and the exact == checks in CountDown can match.
    /// </summary>
    public float Minutes = 0f;
    public float Seconds = 0f;

    /// <summary>
    /// MenuModeSetup sets this, so the later Start calls made by CountDown skip the setup block.
    /// </summary>
    public bool setupDone = false;

    public Transform TimeUpMenu;
    private GameObject TimeUpAnimsGO;
    private Animation TimeUpScroll;

    // Use this for initialization
    void Start()
    {
        if (!setupDone)
        {
            gd = GameData.Instance;
            MenuModeSetup();
            LevelTitleSetup();
            SetWhichPic();

            TimeUpAnimsGO = GameObject.Find("TimeUpPanel");
            TimeUpScroll = TimeUpAnimsGO.GetComponent<Animation>();

            // Places the Time Up menu at the fixed point (-1000, -1000, 400) when the screen
            // starts.
            Vector3 pos = Vector3.zero;
            pos.x = -1000;
            pos.y = -1000;
            pos.z = 400;
            TimeUpMenu.transform.position = pos;

            // With volume 0 the intro music is never started.
            if (gd.audioVolume > 0)
            {
                AudioSource BGM = GetComponent<AudioSource>();
                BGM.clip = gd.musicIntro;
                BGM.volume = gd.audioVolume;
                BGM.loop = true;
                BGM.Play();
            }
        }

        // This sits outside the setup guard, so every Start call, including the ones from
        // CountDown, schedules one more tick.
        if (gd.GameMode == 2)
        {
            StartCoroutine(Wait());
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed each frame so coin changes made by CountDown appear at once.
        CoinAmount.text = gd.ChaosCoinAmount.ToString();
        CoinsPosAmount.text = gd.coinsPossible.ToString();

        if (gd.GameMode == 2)
        {
            // Pads single-digit seconds, for example 2 minutes and 5 seconds shows "2:05".
            if (Seconds < 10)
            {
                TimerText.text = Minutes + ":0" +Seconds;
            }
            if (Seconds > 9)
            {
                TimerText.text = Minutes + ":" + Seconds;
            }
        }
    }
    
    public void MenuModeSetup()
    {
        // Modes 0, 1 and 2 start coinsPossible at 1, 5 and 10. The four extra picture buttons
        // appear only in mode 1, and the clock appears only in mode 2.
        if (gd.GameMode == 0)
        {
            ModeTitle.text = "Bronze Mode";
            ModeTitle.color = gd.BronzeColor;
            TimerText.enabled = false;
            ClockImage.enabled = false;
            gd.coinsPossible = 1;

            SilverPicBtn1.SetActive(false);
            SilverPicBtn2.SetActive(false);
            SilverPicBtn3.SetActive(false);
            SilverPicBtn4.SetActive(false);
        }
        else if (gd.GameMode == 1)
        {
            ModeTitle.text = "Silver Mode";
            ModeTitle.color = gd.SilverColor;
            TimerText.enabled = false;
            ClockImage.enabled = false;
            gd.coinsPossible = 5;

            SilverPicBtn1.SetActive(true);
            SilverPicBtn2.SetActive(true);
            SilverPicBtn3.SetActive(true);
            SilverPicBtn4.SetActive(true);
        }
        else if (gd.GameMode == 2)
        {
            ModeTitle.text = "Gold Mode";
            ModeTitle.color = gd.GoldColor;
            TimerText.enabled = true;
            ClockImage.enabled = true;
            gd.coinsPossible = 10;

            SilverPicBtn1.SetActive(false);
            SilverPicBtn2.SetActive(false);
            SilverPicBtn3.SetActive(false);
            SilverPicBtn4.SetActive(false);

            // Seconds stays 0, so the first tick rolls over to 2:59.
            Minutes = 3;
        }

        setupDone = true;
    }

    public void LevelTitleSetup()
    {
        if (gd.LevelSelected == 0)
        {
            GameCatTitle.text = gd.LevelName[0];
            CatIcon.sprite = gd.SelectIconImage[0];
        }
        else if (gd.LevelSelected == 1)
        {
            GameCatTitle.text = gd.LevelName[0];
            CatIcon.sprite = gd.SelectIconImage[0];
        }
        else if (gd.LevelSelected == 2)
        {
            GameCatTitle.text = gd.LevelName[0];
            CatIcon.sprite = gd.SelectIconImage[0];
        }
        else
        {
            // Integer division puts three levels in each category, for example level 7 gives index
            // 2. Levels 0 to 2 give index 0 by either path.
            GameCatTitle.text = gd.LevelName[gd.LevelSelected/3];
            CatIcon.sprite = gd.SelectIconImage[gd.LevelSelected/3];
        }

        LevelTitle.text = "Level: " + (gd.LevelSelected + 1);
    }

    public void SetWhichPic()
    {
        // One index selects the picture, the retry image and the answer, so the three always
        // match. For example, index 4 shows "5 / 20".
        int which = gd.WhichPic(gd.LevelDone);
        gameImage.sprite = gd.LevelPics[which];
        RetryImage.sprite = gd.LevelPics[which];

        answerText.text = gd.LevelAnswers[which];

        picCount.text = (which + 1) + " / 20";
    }

    public void CountDown()
    {
        // A minute is borrowed only once Seconds reaches 0, so 3:00 becomes 2:60 and then 2:59.
        if (Seconds <= 0)
        {
            MinusMinute();
            Seconds = 60f;
        }
        if (Minutes >= 0)
        {
            MinusSeconds();
        }

        // The later values are set only at the exact 2:30, 2:00, 1:30, 1:00 and 0:30 ticks, and
        // each value holds until the next one. Between 2:59 and 2:31 the value is 10.
        if (Minutes > 2 || (Minutes >= 2 && Seconds > 30))
        {
            gd.coinsPossible = 10;
        }
        else if (Minutes == 2 && Seconds == 30)
        {
            gd.coinsPossible = 9;
        }
        else if (Minutes == 2 && Seconds == 0)
        {
            gd.coinsPossible = 7;
        }
        else if (Minutes == 1 && Seconds == 30)
        {
            gd.coinsPossible = 5;
        }
        else if (Minutes == 1 && Seconds == 0)
        {
            gd.coinsPossible = 4;
        }
        else if (Minutes == 0 && Seconds == 30)
        {
            gd.coinsPossible = 3;
        }

        // At 0:01 the tick makes 0:00 and lowers coinsPossible from 3 to 2 before the timer stops.
        // Otherwise Start schedules the next second.
        if (Minutes <= 0 && Seconds <= 0)
        {
            gd.coinsPossible--;
            StopTimer();
        }
        else
        {
            Start();
        }
    }

    public void MinusMinute()
    {
        Minutes--;
    }
    public void MinusSeconds()
    {
        Seconds--;
    }

    public IEnumerator Wait()
    {
        // Waits one second, then runs a single tick. A new coroutine is started for each second.
        yield return new WaitForSeconds(1f);
        CountDown();
        yield break;
    }

    public void StopTimer()
    {
        // Resets the clock to 0:00 and slides in the Time Up panel.
        Seconds = 0f;
        Minutes = 0f;
        CallTimeUpMenu();
    }

    //Call the Time Up menu
    public void CallTimeUpMenu()
    {
        TimeUpScroll.GetComponent<Animation>().Play("TimeUpSlide");
    }
}
