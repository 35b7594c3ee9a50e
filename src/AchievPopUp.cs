/*
 * Watches shared achievement progress in GameData every frame outside scene 0 and announces each
 * achievement once. AchievCompCheck turns an achievement's complete flag on when its value reaches
 * its maximum. AchievPopCheck then finds complete achievements whose shown flag is still off,
 * builds a pop-up for each through AchievPopUpFun and sets the shown flag. Both flags live in
 * GameData arrays and are only ever set to true here, so once the shown flag is true this
 * component never announces that achievement again. gd.Save is called right after each pop-up and
 * again half a second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AchievPopUp : MonoBehaviour
{
    //References
    private GameData gd;

    /// <summary>
    /// Pop-up template, cloned once per announced achievement after the title, worth and icon
    /// components are filled.
    /// </summary>
    public GameObject AchievIcon;
    public Image AchievIconImage;
    public Text AchievTitle;
    public Image WorthAmount;
    GameObject instantiated;

    /// <summary>
    /// Spot each pop-up clone is moved to. Start sets it to (0, -318, 0), so every pop-up lands on
    /// the same spot and several made in one frame overlap.
    /// </summary>
    Vector3 PopUpOnPos = Vector3.zero;

    // Start is called before the first frame update
    void Start()
    {
        gd = GameData.Instance;

        PopUpOnPos.x = 0f;
        PopUpOnPos.y = -318f;
        PopUpOnPos.z = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing is checked or announced while gd.whichScene is 0. Completion is evaluated before
        // announcing, so an achievement that reaches its maximum this frame pops up in the same
        // frame.
        if(gd.whichScene != 0)
        {
            AchievCompCheck();
            AchievPopCheck();
        }
    }

    /// <summary>
    /// Announces achievement x: plays the camera sound, fills the template with the achievement's
    /// title, worth sprite and icon, clones it, then saves now and again after 0.5 s. x indexes
    /// gd.achievTitle, gd.achievWorth and gd.AchievIcon, so it must be below their lengths.
    /// </summary>
    public void AchievPopUpFun(int x)
    {
        // PlayOneShot layers the camera sound over anything already playing on this object's
        // AudioSource, at the shared volume.
        GetComponent<AudioSource>().PlayOneShot(gd.sfxCamera, gd.audioVolume);

        //spawn
        AchievTitle.text = gd.achievTitle[x];

        // Worth picks the badge sprite: 5 is bronze, 10 silver, 25 gold, and 60 and 100 each have
        // their own gold sprite. Any other worth leaves whatever sprite WorthAmount already holds;
        // for example, a worth of 15 after a silver pop-up shows silver again.
        if(gd.achievWorth[x] == 5)
        {
            WorthAmount.sprite = gd.AchievIconBronze;
        }else if(gd.achievWorth[x] == 10)
        {
            WorthAmount.sprite = gd.AchievIconSilver;
        }else if (gd.achievWorth[x] == 25)
        {
            WorthAmount.sprite = gd.AchievIconGold;
        }else if (gd.achievWorth[x] == 60)
        {
            WorthAmount.sprite = gd.AchievIconGold60;
        }else if (gd.achievWorth[x] == 100)
        {
            WorthAmount.sprite = gd.AchievIconGold100;
        }

        // The icon comes from the same index x, so gd.AchievIcon must line up entry for entry with
        // gd.achievTitle.
        AchievIconImage.sprite = gd.AchievIcon[x];

        // The clone is made with no parent, so its localPosition equals its world position here.
        // Its scale is reset to 1 on each axis.
        instantiated = Instantiate(AchievIcon, new Vector3(0, 0, 0), Quaternion.identity);
        instantiated.transform.localPosition = PopUpOnPos;
        instantiated.transform.localScale = new Vector3(1, 1, 1);
        // This save runs before the caller sets AchievShown[x], so it records the completion but
        // not yet the shown flag.
        gd.Save();
        StartCoroutine(waitasec());
    }

    /// <summary>
    /// This delayed save runs after AchievPopCheck has set AchievShown for the announced
    /// achievement, so it includes the shown flag. Each pop-up starts its own copy, so several
    /// pop-ups in one frame each trigger one more save.
    /// </summary>
    IEnumerator waitasec()
    {
        yield return new WaitForSeconds(0.5f);
        gd.Save();
    }

    /// <summary>
    /// Walks achievements 0 through 34 in order. Each block fires only when its achievement is
    /// complete and not yet shown, so one frame can announce several, one pop-up per block.
    /// </summary>
    public void AchievPopCheck()
    {
        if (!gd.AchievShown[0] && gd.AchievComplete[0])
        {
            AchievPopUpFun(0);
            // Setting the shown flag is what stops the same achievement from being announced again
            // on every following frame.
            gd.AchievShown[0] = true;
        }

        if (!gd.AchievShown[1] && gd.AchievComplete[1])
        {
            AchievPopUpFun(1);
            gd.AchievShown[1] = true;
        }


        if (!gd.AchievShown[2] && gd.AchievComplete[2])
        {
            AchievPopUpFun(2);
            gd.AchievShown[2] = true;
        }

        if (!gd.AchievShown[3] && gd.AchievComplete[3])
        {
            AchievPopUpFun(3);
            gd.AchievShown[3] = true;
        }

        if (!gd.AchievShown[4] && gd.AchievComplete[4])
        {
            AchievPopUpFun(4);
            gd.AchievShown[4] = true;
        }

        if (!gd.AchievShown[5] && gd.AchievComplete[5])
        {
            AchievPopUpFun(5);
            gd.AchievShown[5] = true;
        }

        if (!gd.AchievShown[6] && gd.AchievComplete[6])
        {
            AchievPopUpFun(6);
            gd.AchievShown[6] = true;
        }

        if (!gd.AchievShown[7] && gd.AchievComplete[7])
        {
            AchievPopUpFun(7);
            gd.AchievShown[7] = true;
        }

        if (!gd.AchievShown[8] && gd.AchievComplete[8])
        {
            AchievPopUpFun(8);
            gd.AchievShown[8] = true;
        }

        if (!gd.AchievShown[9] && gd.AchievComplete[9])
        {
            AchievPopUpFun(9);
            gd.AchievShown[9] = true;
        }

        if (!gd.AchievShown[10] && gd.AchievComplete[10])
        {
            AchievPopUpFun(10);
            gd.AchievShown[10] = true;
        }

        if (!gd.AchievShown[11] && gd.AchievComplete[11])
        {
            AchievPopUpFun(11);
            gd.AchievShown[11] = true;
        }

        if (!gd.AchievShown[12] && gd.AchievComplete[12])
        {
            AchievPopUpFun(12);
            gd.AchievShown[12] = true;
        }

        if (!gd.AchievShown[13] && gd.AchievComplete[13])
        {
            AchievPopUpFun(13);
            gd.AchievShown[13] = true;
        }

        if (!gd.AchievShown[14] && gd.AchievComplete[14])
        {
            AchievPopUpFun(14);
            gd.AchievShown[14] = true;
        }

        if (!gd.AchievShown[15] && gd.AchievComplete[15])
        {
            AchievPopUpFun(15);
            gd.AchievShown[15] = true;
        }

        if (!gd.AchievShown[16] && gd.AchievComplete[16])
        {
            AchievPopUpFun(16);
            gd.AchievShown[16] = true;
        }

        if (!gd.AchievShown[17] && gd.AchievComplete[17])
        {
            AchievPopUpFun(17);
            gd.AchievShown[17] = true;
        }

        if (!gd.AchievShown[18] && gd.AchievComplete[18])
        {
            AchievPopUpFun(18);
            gd.AchievShown[18] = true;
        }

        if (!gd.AchievShown[19] && gd.AchievComplete[19])
        {
            AchievPopUpFun(19);
            gd.AchievShown[19] = true;
        }

        if (!gd.AchievShown[20] && gd.AchievComplete[20])
        {
            AchievPopUpFun(20);
            gd.AchievShown[20] = true;
        }

        if (!gd.AchievShown[21] && gd.AchievComplete[21])
        {
            AchievPopUpFun(21);
            gd.AchievShown[21] = true;
        }
        if (!gd.AchievShown[22] && gd.AchievComplete[22])
        {
            AchievPopUpFun(22);
            gd.AchievShown[22] = true;
        }

        if (!gd.AchievShown[23] && gd.AchievComplete[23])
        {
            AchievPopUpFun(23);
            gd.AchievShown[23] = true;
        }

        if (!gd.AchievShown[24] && gd.AchievComplete[24])
        {
            AchievPopUpFun(24);
            gd.AchievShown[24] = true;
        }

        if (!gd.AchievShown[25] && gd.AchievComplete[25])
        {
            AchievPopUpFun(25);
            gd.AchievShown[25] = true;
        }

        if (!gd.AchievShown[26] && gd.AchievComplete[26])
        {
            AchievPopUpFun(26);
            gd.AchievShown[26] = true;
        }

        if (!gd.AchievShown[27] && gd.AchievComplete[27])
        {
            AchievPopUpFun(27);
            gd.AchievShown[27] = true;
        }

        if (!gd.AchievShown[28] && gd.AchievComplete[28])
        {
            AchievPopUpFun(28);
            gd.AchievShown[28] = true;
        }

        if (!gd.AchievShown[29] && gd.AchievComplete[29])
        {
            AchievPopUpFun(29);
            gd.AchievShown[29] = true;
        }

        if (!gd.AchievShown[30] && gd.AchievComplete[30])
        {
            AchievPopUpFun(30);
            gd.AchievShown[30] = true;
        }

        if (!gd.AchievShown[31] && gd.AchievComplete[31])
        {
            AchievPopUpFun(31);
            gd.AchievShown[31] = true;
        }

        if (!gd.AchievShown[32] && gd.AchievComplete[32])
        {
            AchievPopUpFun(32);
            gd.AchievShown[32] = true;
        }

        if (!gd.AchievShown[33] && gd.AchievComplete[33])
        {
            AchievPopUpFun(33);
            gd.AchievShown[33] = true;
        }

        // Last block, index 34. gd.AchievShown and gd.AchievComplete need at least 35 entries, or
        // this line throws.
        if (!gd.AchievShown[34] && gd.AchievComplete[34])
        {
            AchievPopUpFun(34);
            gd.AchievShown[34] = true;
        }

    }

    /// <summary>
    /// Marks achievements complete once their progress reaches the target, meaning achievValue is
    /// at or above achievMaxValue. The test is &gt;=, so overshooting still counts: a value of 12
    /// against a maximum of 10 completes it. A complete flag is never cleared here, so a later drop
    /// in value does not undo completion.
    /// </summary>
    public void AchievCompCheck()
    {
        // Skipping entries that are already complete keeps this a one-way switch. The blocks below
        // repeat it for each index up to 34.
        if (!gd.AchievComplete[0] && gd.achievValue[0] >= gd.achievMaxValue[0])
        {
            gd.AchievComplete[0] = true;
        }

        if (!gd.AchievComplete[1] && gd.achievValue[1] >= gd.achievMaxValue[1])
        {
            gd.AchievComplete[1] = true;
        }

        if (!gd.AchievComplete[2] && gd.achievValue[2] >= gd.achievMaxValue[2])
        {
            gd.AchievComplete[2] = true;
        }

        if (!gd.AchievComplete[3] && gd.achievValue[3] >= gd.achievMaxValue[3])
        {
            gd.AchievComplete[3] = true;
        }

        if (!gd.AchievComplete[4] && gd.achievValue[4] >= gd.achievMaxValue[4])
        {
            gd.AchievComplete[4] = true;
        }

        if (!gd.AchievComplete[5] && gd.achievValue[5] >= gd.achievMaxValue[5])
        {
            gd.AchievComplete[5] = true;
        }

        if (!gd.AchievComplete[6] && gd.achievValue[6] >= gd.achievMaxValue[6])
        {
            gd.AchievComplete[6] = true;
        }

        if (!gd.AchievComplete[7] && gd.achievValue[7] >= gd.achievMaxValue[7])
        {
            gd.AchievComplete[7] = true;
        }

        if (!gd.AchievComplete[8] && gd.achievValue[8] >= gd.achievMaxValue[8])
        {
            gd.AchievComplete[8] = true;
        }

        if (!gd.AchievComplete[9] && gd.achievValue[9] >= gd.achievMaxValue[9])
        {
            gd.AchievComplete[9] = true;
        }

        if (!gd.AchievComplete[10] && gd.achievValue[10] >= gd.achievMaxValue[10])
        {
            gd.AchievComplete[10] = true;
        }

        if (!gd.AchievComplete[10] && gd.achievValue[10] >= gd.achievMaxValue[10])
        {
            gd.AchievComplete[10] = true;
        }

        if (!gd.AchievComplete[11] && gd.achievValue[11] >= gd.achievMaxValue[11])
        {
            gd.AchievComplete[11] = true;
        }

        if (!gd.AchievComplete[12] && gd.achievValue[12] >= gd.achievMaxValue[12])
        {
            gd.AchievComplete[12] = true;
        }

        if (!gd.AchievComplete[13] && gd.achievValue[13] >= gd.achievMaxValue[13])
        {
            gd.AchievComplete[13] = true;
        }

        if (!gd.AchievComplete[14] && gd.achievValue[14] >= gd.achievMaxValue[14])
        {
            gd.AchievComplete[14] = true;
        }

        if (!gd.AchievComplete[15] && gd.achievValue[15] >= gd.achievMaxValue[15])
        {
            gd.AchievComplete[15] = true;
        }

        if (!gd.AchievComplete[16] && gd.achievValue[16] >= gd.achievMaxValue[16])
        {
            gd.AchievComplete[16] = true;
        }

        if (!gd.AchievComplete[17] && gd.achievValue[17] >= gd.achievMaxValue[17])
        {
            gd.AchievComplete[17] = true;
        }

        if (!gd.AchievComplete[18] && gd.achievValue[18] >= gd.achievMaxValue[18])
        {
            gd.AchievComplete[18] = true;
        }

        if (!gd.AchievComplete[19] && gd.achievValue[19] >= gd.achievMaxValue[19])
        {
            gd.AchievComplete[19] = true;
        }
        if (!gd.AchievComplete[20] && gd.achievValue[20] >= gd.achievMaxValue[20])
        {
            gd.AchievComplete[20] = true;
        }
        if (!gd.AchievComplete[21] && gd.achievValue[21] >= gd.achievMaxValue[21])
        {
            gd.AchievComplete[21] = true;
        }
        if (!gd.AchievComplete[22] && gd.achievValue[22] >= gd.achievMaxValue[22])
        {
            gd.AchievComplete[22] = true;
        }

        if (!gd.AchievComplete[23] && gd.achievValue[23] >= gd.achievMaxValue[23])
        {
            gd.AchievComplete[23] = true;
        }

        if (!gd.AchievComplete[24] && gd.achievValue[24] >= gd.achievMaxValue[24])
        {
            gd.AchievComplete[24] = true;
        }

        if (!gd.AchievComplete[25] && gd.achievValue[25] >= gd.achievMaxValue[25])
        {
            gd.AchievComplete[25] = true;
        }

        if (!gd.AchievComplete[26] && gd.achievValue[26] >= gd.achievMaxValue[26])
        {
            gd.AchievComplete[26] = true;
        }
        if (!gd.AchievComplete[27] && gd.achievValue[27] >= gd.achievMaxValue[27])
        {
            gd.AchievComplete[27] = true;
        }
        if (!gd.AchievComplete[28] && gd.achievValue[28] >= gd.achievMaxValue[28])
        {
            gd.AchievComplete[28] = true;
        }

        if (!gd.AchievComplete[29] && gd.achievValue[29] >= gd.achievMaxValue[29])
        {
            gd.AchievComplete[29] = true;
        }

        if (!gd.AchievComplete[30] && gd.achievValue[30] >= gd.achievMaxValue[30])
        {
            gd.AchievComplete[30] = true;
        }

        if (!gd.AchievComplete[31] && gd.achievValue[31] >= gd.achievMaxValue[31])
        {
            gd.AchievComplete[31] = true;
        }

        if (!gd.AchievComplete[32] && gd.achievValue[32] >= gd.achievMaxValue[32])
        {
            gd.AchievComplete[32] = true;
        }

        if (!gd.AchievComplete[33] && gd.achievValue[33] >= gd.achievMaxValue[33])
        {
            gd.AchievComplete[33] = true;
        }

        // Last index checked. gd.achievValue, gd.achievMaxValue and gd.AchievComplete need at
        // least 35 entries.
        if (!gd.AchievComplete[34] && gd.achievValue[34] >= gd.achievMaxValue[34])
        {
            gd.AchievComplete[34] = true;
        }
    }
}
