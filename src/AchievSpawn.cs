/*
 * Rebuilds the achievements list in a scroll window. AchievSpawnFun raises gd.achievDestroy, sorts
 * achievement indices into completed and not-completed lists with GetCount, and starts a
 * coroutine. The coroutine waits 0.1 s, lowers the flag and clones one row per achievement,
 * completed ones first. Each row is made by filling the shared template components and then
 * cloning AchievIcon into ScrollWindow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class AchievSpawn : MonoBehaviour
{
    //References
    private GameData gd;
    public bool achievCompleted;
    public GameObject completedBar;

    public GameObject AchievIcon;
    public RectTransform ScrollWindowSize;
    public GameObject ScrollWindow;
    public Image AchievIconImage;
    public Text AchievTitle;
    public Image WorthAmount;
    public Text progressionAmount;
    public Slider progressionSlider;
    GameObject instantiated;

    // Start is called before the first frame update
    void Start()
    {
        gd = GameData.Instance;
    }

    public void AchievSpawnFun()
    {
        // Rows of an earlier opening remove themselves while the flag is set (AchievDestroy).
        gd.achievDestroy = true;
        GetCount();
        StartCoroutine(AchievSpawnCode());
    }

    /// <summary>
    /// Splits indices 0 to achievTitle.Length minus 1 by gd.AchievComplete into
    /// gd.achievUnlockedAmount and gd.achievLockAmount. Both lists are cleared first, so repeated
    /// openings do not duplicate rows. For example, with 35 titles and only 0, 3 and 7 complete,
    /// the first list is 0, 3, 7 and the second holds the other 32 in ascending order.
    /// </summary>
    public void GetCount()
    {
        gd.achievLockAmount.Clear();
        gd.achievUnlockedAmount.Clear();
        for (int i = 0; i < gd.achievTitle.Length; i++)
        {
            if (gd.AchievComplete[i] == true)
            {
                gd.achievUnlockedAmount.Add(i);
            }
            else
            {
                gd.achievLockAmount.Add(i);
            }
        }
    }

    IEnumerator AchievSpawnCode()
    {
        // The 0.1 s pause gives old rows frames in which the flag is set so they can remove
        // themselves. The flag is lowered before any new row is cloned, so the new rows made from
        // the template are not caught by it.
        yield return new WaitForSeconds(0.1f);
        gd.achievDestroy = false;
        int achievCount = 0;

        for(int x = 0; x < gd.achievUnlockedAmount.Count; x++)
        {
            // For completed achievements, completedBar is hidden on the template before cloning.
            // The second loop shows it for the rest.
            completedBar.SetActive(false);
            achievCount++;
            AchievTitle.text = gd.achievTitle[gd.achievUnlockedAmount[x]];

            if (gd.achievWorth[gd.achievUnlockedAmount[x]] == 5)
            {
                WorthAmount.sprite = gd.AchievIconBronze;
            }
            else if (gd.achievWorth[gd.achievUnlockedAmount[x]] == 10)
            {
                WorthAmount.sprite = gd.AchievIconSilver;
            }
            else if (gd.achievWorth[gd.achievUnlockedAmount[x]] == 25)
            {
                WorthAmount.sprite = gd.AchievIconGold;
            }
            else if (gd.achievWorth[gd.achievUnlockedAmount[x]] == 60)
            {
                WorthAmount.sprite = gd.AchievIconGold60;
            }
            else if (gd.achievWorth[gd.achievUnlockedAmount[x]] == 100)
            {
                WorthAmount.sprite = gd.AchievIconGold100;
            }

            // Progress reads as value over maximum, for example 7 / 10. The slider takes the
            // stored achievSliderValue rather than computing it from these two values.
            progressionAmount.text = gd.achievValue[gd.achievUnlockedAmount[x]] + " / " + gd.achievMaxValue[gd.achievUnlockedAmount[x]];

            progressionSlider.value = gd.achievSliderValue[gd.achievUnlockedAmount[x]];

            AchievIconImage.sprite = gd.AchievIcon[gd.achievUnlockedAmount[x]];
            instantiated = Instantiate(AchievIcon, new Vector3(0, 0, 0), Quaternion.identity);
            // SetParent keeps the world transform by default, which can alter the local scale, so
            // the scale is set back to 1 afterwards.
            instantiated.transform.SetParent(ScrollWindow.transform);
            instantiated.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        for (int x = 0; x < gd.achievLockAmount.Count; x++)
        {
            completedBar.SetActive(true);
            achievCount++;
            AchievTitle.text = gd.achievTitle[gd.achievLockAmount[x]];

            if (gd.achievWorth[gd.achievLockAmount[x]] == 5)
            {
                WorthAmount.sprite = gd.AchievIconBronze;
            }
            else if (gd.achievWorth[gd.achievLockAmount[x]] == 10)
            {
                WorthAmount.sprite = gd.AchievIconSilver;
            }
            else if (gd.achievWorth[gd.achievLockAmount[x]] == 25)
            {
                WorthAmount.sprite = gd.AchievIconGold;
            }
            else if (gd.achievWorth[gd.achievLockAmount[x]] == 60)
            {
                WorthAmount.sprite = gd.AchievIconGold60;
            }
            else if (gd.achievWorth[gd.achievLockAmount[x]] == 100)
            {
                WorthAmount.sprite = gd.AchievIconGold100;
            }

            progressionAmount.text = gd.achievValue[gd.achievLockAmount[x]] + " / " + gd.achievMaxValue[gd.achievLockAmount[x]];

            progressionSlider.value = gd.achievSliderValue[gd.achievLockAmount[x]];

            AchievIconImage.sprite = gd.AchievIcon[gd.achievLockAmount[x]];
            instantiated = Instantiate(AchievIcon, new Vector3(0, 0, 0), Quaternion.identity);
            instantiated.transform.SetParent(ScrollWindow.transform);
            instantiated.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}
