/*
 * Runs the in-game help menu, where players spend coins or watch a rewarded video to get the next
 * hint, reveal the answer or, in game mode 2, gain an extra minute. Each coin purchase checks the
 * balance, deducts it, moves the menu away through HintCloseClick, applies the reward and then
 * saves GameData. Video purchases start an ad and apply the same reward in a result callback. All
 * progress lives in the GameData singleton. isAdReady is polled in Update and cleared after each
 * ad result, so the next video waits for a fresh readiness check.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class HintBtn : MonoBehaviour
{
    /// <summary>
    /// Placement id passed both to Advertisement.IsReady and to Advertisement.Show, so the hint and
    /// time videos share one ad placement and one readiness flag.
    /// </summary>
    private const string RewardedZoneId = "rewardedVideo"; // video id

    private GameData gd;

    private GameObject HintAnimsGO; // hint menu object go
    private Animation HintScroll; // hint menu animations

    public Text videoHintText; // change text when ad is ready
    public Text videoTimeText; // change text when ad is ready

    /// <summary>
    /// Set by Update once the placement reports ready and cleared by both result handlers, so each
    /// shown video needs a new readiness poll before another can start.
    /// </summary>
    private bool isAdReady; //bool an ad is available

    public Transform HintMenu; //get possition of menu

    private GameObject TimerGO; //timer object
    private GameUiSetup GUS; //get minutes done
    private GameObject GUO; //update buttons object
    private GameUpdate GU; //get answer wrong

    public Text answerText; //text which displays answer

    /// <summary>
    /// Looks up the panel, canvas and update objects by scene name; if any name isn't found, Find
    /// returns null and the next GetComponent call throws.
    /// </summary>
    void Start()
    {
        gd = GameData.Instance;
        HintAnimsGO = GameObject.Find("HintPanel");
        HintScroll = HintAnimsGO.GetComponent<Animation>();
        TimerGO = GameObject.Find("Main Canvas");
        GUS = TimerGO.GetComponent<GameUiSetup>();
        GUO = GameObject.Find("GameUpdateObj");
        GU = GUO.GetComponent<GameUpdate>();
        // The full answer stays hidden until HintAnswerClick pays for it.
        answerText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rewrites both labels every frame; while no ad is ready it keeps polling the placement, and
    /// the ready text appears on the frame after the poll succeeds.
    /// </summary>
    void Update()
    {
        if (isAdReady)
        {
            videoHintText.text = "Watch a Video for a Free Hint"; //change hint text
            videoTimeText.text = "Watch a short video for an extra 30 Seconds";
        }
        else
        {
            videoHintText.text = "Waiting to Find Video"; //change hint text
            videoTimeText.text = "Waiting to Find Video";
            if (Advertisement.IsReady(RewardedZoneId))
            {
                isAdReady = true;
            }
        }
    }

    public void HintOpenClick()
    {
        GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);
        HintScroll.GetComponent<Animation>().Play("HintMenuOpen");
    }

    public void HintCloseClick()
    {
        GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);
        // Closing moves the menu to a fixed position at x = -1000, z = 400 rather than playing a
        // closing animation.
        Vector3 tmpPos = Vector3.zero;
        tmpPos.x = -1000;
        tmpPos.y = 0;
        tmpPos.z = 400;
        HintMenu.transform.position = tmpPos;
    }

    /// <summary>
    /// Coins are checked and deducted before the reward, and saving comes last so the lower balance
    /// and hint state are stored together. Once the last hint is used, nothing is charged.
    /// </summary>
    public void HintCoinClick()//you pay 10 coins for a hint
    {
        if (gd.ChaosCoinAmount >= 10 && !gd.hintUsed17)
        {
            GetComponent<AudioSource>().PlayOneShot(gd.sfxCoin, gd.audioVolume);
            gd.ChaosCoinAmount -= 10;
            HintCloseClick();
            HintRewarded();
            gd.Save();
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
            //not enough money or no hint left sound
        }
    }

    /// <summary>
    /// Charges 50 coins and shows answerText; unlike HintCoinClick it neither checks nor changes
    /// any hintUsed flag, so the answer can be bought at any hint stage.
    /// </summary>
    public void HintAnswerClick()//you pay 50 coins for the full answer
    {
        if (gd.ChaosCoinAmount >= 50)
        {
            GetComponent<AudioSource>().PlayOneShot(gd.sfxCoin, gd.audioVolume);
            gd.ChaosCoinAmount -= 50;
            HintCloseClick();
            answerText.gameObject.SetActive(true);
            gd.Save();
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
            //not enough money sound
        }
    }

    /// <summary>
    /// Only starts the ad; the hint itself is granted later in HandleShowResults, and only when the
    /// video reports Finished.
    /// </summary>
    public void HintVideoClick()
    {
        GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);
        if (!isAdReady)
        {
            GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
            //not ready sound
            return;
        }

        GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);

        // The callback is a method on this component, so the result is handled by this same
        // instance when the ad reports its outcome.
        var options = new ShowOptions { resultCallback = HandleShowResults };
        Advertisement.Show(RewardedZoneId, options);
    }
    //return either success failed or skipped
    private void HandleShowResults(ShowResult result)
    {
        // Only Finished grants the hint; Skipped and Failed just play the error sound, and every
        // outcome clears isAdReady below.
        switch (result)
        {
            case ShowResult.Finished:
                GetComponent<AudioSource>().PlayOneShot(gd.sfxCoin, gd.audioVolume);
                HintRewarded();
                HintCloseClick();
                break;
            case ShowResult.Skipped:
                GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
                break;
            case ShowResult.Failed:
                GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
                break;
        }
        isAdReady = false;
    }

    public void TimeCoinClick()
    {
        // Extra time can only be bought in game mode 2; any other mode gets the error sound
        // without charging coins.
        if (gd.GameMode == 2)
        {
            if (gd.ChaosCoinAmount >= 10)
            {
                GetComponent<AudioSource>().PlayOneShot(gd.sfxCoin, gd.audioVolume);
                gd.ChaosCoinAmount -= 10;
                HintCloseClick();
                TimeRewarded();
                gd.Save();
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
                //not enough money sound
            }
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
            //not timed mode sound
        }
    }

    /// <summary>
    /// Same mode gating as TimeCoinClick, but the reward is handed to HandleShowTimeResults when
    /// the video ends.
    /// </summary>
    public void TimeVideoClick()
    {
        if (gd.GameMode == 2)
        {
            GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);
            if (!isAdReady)
            {
                GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
                //not ready sound
                return;
            }

            GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);
                var options = new ShowOptions { resultCallback = HandleShowTimeResults };
            Advertisement.Show(RewardedZoneId, options);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
            //not timed mode sound
        }
    }

    //return either success failed or skipped
    private void HandleShowTimeResults(ShowResult result)
    {
        // Mirrors HandleShowResults but grants time instead of a hint on Finished.
        switch (result)
        {
            case ShowResult.Finished:
                GetComponent<AudioSource>().PlayOneShot(gd.sfxCoin, gd.audioVolume);
                TimeRewarded();
                HintCloseClick();
                break;
            case ShowResult.Skipped:
                GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
                break;
            case ShowResult.Failed:
                GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
                break;
        }
        isAdReady = false;
    }

    /// <summary>
    /// Called by both the coin and video hint paths. Counters 18 to 20 and their achievement calls
    /// run on every call, even when all seventeen hint flags are already set.
    /// </summary>
    public void HintRewarded()//checks what the next hint to show
    {
        // Turns off backspace in the shared game data on every hint, before any flag is checked.
        gd.canBackSpace = false;//stop backspace
        gd.achievValue[18]++;//video achiev
        gd.NonIncrementAchiev(gd.googleAchievString[18], 18);
        gd.achievValue[19]++;//hint achiev
        gd.IncrementAchiev(gd.googleAchievString[19], 1);
        gd.achievValue[20]++;//chaos coin achiev
        gd.IncrementAchiev(gd.googleAchievString[20], 1);
        //increments hints used
        if (!gd.hintUsed1)
        {
            // Flags are taken in order, one per call: the first hint only sets hintUsed1, while
            // hints 2 to 17 also call GU.AnswerWrong. For example, with flags 1 to 3 set, the next
            // call sets hintUsed4 and calls AnswerWrong once.
            gd.hintUsed1 = true;
        }
        else if (!gd.hintUsed2)
        {
            gd.hintUsed2 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed3)
        {
            gd.hintUsed3 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed4)
        {
            gd.hintUsed4 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed5)
        {
            gd.hintUsed5 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed6)
        {
            gd.hintUsed6 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed7)
        {
            gd.hintUsed7 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed8)
        {
            gd.hintUsed8 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed9)
        {
            gd.hintUsed9 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed10)
        {
            gd.hintUsed10 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed11)
        {
            gd.hintUsed11 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed12)
        {
            gd.hintUsed12 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed13)
        {
            gd.hintUsed13 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed14)
        {
            gd.hintUsed14 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed15)
        {
            gd.hintUsed15 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed16)
        {
            gd.hintUsed16 = true;
            GU.AnswerWrong();
        }
        else if (!gd.hintUsed17)
        {
            gd.hintUsed17 = true;
            GU.AnswerWrong();
        }
    }

    public void TimeRewarded()//give the extra time
    {
        // Adds one to the timer's minutes on GameUiSetup, the canvas component found in Start.
        GUS.Minutes++;
    }
}
