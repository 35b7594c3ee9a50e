/*
 * Builds the level select list in a scroll window when the scene starts. Start sorts level indices
 * by gd.catLocked through GetCount. Then, for each level, unlocked ones first, it fills the
 * template row with the level's name, star counts, icon, lock image and completion colours, sets
 * the button's LevelNum and clones SelectIcon into ScrollWindow. Finally the window height is set
 * from the number of rows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CatSpawn : MonoBehaviour
{
    //References
    private GameData gd;

    public GameObject SelectIcon;
    public RectTransform ScrollWindowSize;
    public GameObject ScrollWindow;
    public Image SelectIconImage;
    public Text SelectName;
    public Text SelectBronzeAmount;
    public Text SelectSilverAmount;
    public Text SelectGoldAmount;
    GameObject instantiated;
    /// <summary>
    /// Button on the template whose LevelNum is set per level just before each clone is made.
    /// </summary>
    public SelectLevelBtn SLB;

    public bool isLocked = true;
    public GameObject LockImage;

    public Image BronzeComp;
    public Image SilverComp;
    public Image GoldComp;


    // Start is called before the first frame update
    void Start()
    {
        gd = GameData.Instance;
        int childCount = 0;

        GetCount();

        for (int i = 0; i < gd.UnlockedAmount.Count; i++)
        {
            childCount++;
            // Called first for this level. Afterwards gd.ModeCompB, ModeCompS and ModeCompG are
            // read to colour the three completion markers with gd.Comp or gd.NotComp.
            gd.GetLastModeDone(gd.UnlockedAmount[i]);
            isLocked = gd.catLocked[gd.UnlockedAmount[i]];
            SelectName.text = gd.LevelName[gd.UnlockedAmount[i]];
            // Star counts per colour come from the same level index, so the three star arrays must
            // have an entry for every level name.
            SelectBronzeAmount.text = gd.bronzeStarAmount[gd.UnlockedAmount[i]].ToString();
            SelectSilverAmount.text = gd.silverStarAmount[gd.UnlockedAmount[i]].ToString();
            SelectGoldAmount.text = gd.goldStarAmount[gd.UnlockedAmount[i]].ToString();
            SelectIconImage.sprite = gd.SelectIconImage[gd.UnlockedAmount[i]];
            SLB.LevelNum = gd.UnlockedAmount[i];

            if (isLocked == false)
            {
                LockImage.SetActive(false);
            }
            else
            {
                LockImage.SetActive(true);
            }

            if (gd.ModeCompB == false)
            {
                BronzeComp.color = gd.NotComp;
            }
            else
            {
                BronzeComp.color = gd.Comp;
            }

            if (gd.ModeCompS == false)
            {
                SilverComp.color = gd.NotComp;
            }
            else
            {
                SilverComp.color = gd.Comp;
            }

            if (gd.ModeCompG == false)
            {
                GoldComp.color = gd.NotComp;
            }
            else
            {
                GoldComp.color = gd.Comp;
            }
            instantiated = Instantiate(SelectIcon, new Vector3(0, 0, 0), Quaternion.identity);
            instantiated.transform.SetParent(ScrollWindow.transform);
            // SetParent keeps the world transform by default, so the local scale is reset to 1
            // after parenting.
            instantiated.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        // Same steps for locked levels, placed after all unlocked ones. isLocked is true here, so
        // the lock image shows.
        for (int i = 0; i < gd.lockedAmount.Count; i++)
        {
            childCount++;
            gd.GetLastModeDone(gd.lockedAmount[i]);
            isLocked = gd.catLocked[gd.lockedAmount[i]];
            SelectName.text = gd.LevelName[gd.lockedAmount[i]];
            SelectBronzeAmount.text = gd.bronzeStarAmount[gd.lockedAmount[i]].ToString();
            SelectSilverAmount.text = gd.silverStarAmount[gd.lockedAmount[i]].ToString();
            SelectGoldAmount.text = gd.goldStarAmount[gd.lockedAmount[i]].ToString();
            SelectIconImage.sprite = gd.SelectIconImage[gd.lockedAmount[i]];
            SLB.LevelNum = gd.lockedAmount[i];

            if (isLocked == false)
            {
                LockImage.SetActive(false);
            }
            else
            {
                LockImage.SetActive(true);
            }

            if (gd.ModeCompB == false)
            {
                BronzeComp.color = gd.NotComp;
            }
            else
            {
                BronzeComp.color = gd.Comp;
            }

            if (gd.ModeCompS == false)
            {
                SilverComp.color = gd.NotComp;
            }
            else
            {
                SilverComp.color = gd.Comp;
            }

            if (gd.ModeCompG == false)
            {
                GoldComp.color = gd.NotComp;
            }
            else
            {
                GoldComp.color = gd.Comp;
            }
            instantiated = Instantiate(SelectIcon, new Vector3(0, 0, 0), Quaternion.identity);
            instantiated.transform.SetParent(ScrollWindow.transform);
            instantiated.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        // Each row gets 128 units of height; for example, 12 levels give a content height of 1536.
        // The width delta stays 0.
        ScrollWindowSize.sizeDelta = new Vector2(0, childCount * 128);
    }

    public void GetCount()
    {
        gd.lockedAmount.Clear();
        gd.UnlockedAmount.Clear();
        // Indices run from 0 to LevelName.Length minus 1. Both lists are cleared first, so calling
        // this again does not double the rows.
        for(int i = 0; i < gd.LevelName.Length; i++)
        {
            if (gd.catLocked[i])
            {
                gd.lockedAmount.Add(i);
            }
            else
            {
                gd.UnlockedAmount.Add(i);
            }
        }
    }

    /// <summary>
    /// Only waits 0.1 s and then ends.
    /// </summary>
    IEnumerator waitasec()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
