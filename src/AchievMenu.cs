/*
 * Fills the achievements menu with star tallies and keeps the points label current. Start reads
 * the shared GameData and runs CalcStars, which derives earned and possible star counts per colour
 * and hands off to a 0.1 s coroutine that writes them into the four labels through SetText. Update
 * separately rewrites the points label every frame from GameData.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AchievMenu : MonoBehaviour
{
    //References
    private GameData gd;

    public Text starTotal;
    public Text bronzeStarTotal;
    public Text silverStarTotal;
    public Text goldStarTotal;

    public int starTotalAmount = 0;
    public int starTotalEarnedAmount = 0;
    public int bronzeStarTotalAmount = 0;
    public int bronzeStarEarnedAmount = 0;
    public int silverStarTotalAmount = 0;
    public int silverStarEarnedAmount = 0;
    public int goldStarTotalAmount = 0;
    public int goldStarEarnedAmount = 0;

    public Text pointsEarned;

    // Start is called before the first frame update
    void Start()
    {
        gd = GameData.Instance;
        CalcStars();
    }

    // Update is called once per frame
    void Update()
    {
        pointsEarned.text = gd.achievEarnedValue + " / " + gd.achievTotalValue;
    }

    public void CalcStars()
    {
        // Each array slot is worth 20 stars. Three arrays of 20 slots give a possible total of
        // 1200, and each colour label a total of 400.
        starTotalAmount = (gd.bronzeStarAmount.Length + gd.silverStarAmount.Length + gd.goldStarAmount.Length) * 20;
        bronzeStarTotalAmount = gd.bronzeStarAmount.Length * 20;
        silverStarTotalAmount = gd.silverStarAmount.Length * 20;
        goldStarTotalAmount = gd.goldStarAmount.Length * 20;

        // Reads exactly slots 0 to 19, so every star array needs at least 20 entries. Sums add
        // onto the field's current value, which is 0 unless it was set beforehand; for example, 20
        // slots holding 2 each give 40 and the label reads 40 / 400.
        for(int i = 0; i < 20; i++)
        {
            bronzeStarEarnedAmount = bronzeStarEarnedAmount + gd.bronzeStarAmount[i];
        }

        for (int i = 0; i < 20; i++)
        {
            silverStarEarnedAmount = silverStarEarnedAmount + gd.silverStarAmount[i];
        }

        for (int i = 0; i < 20; i++)
        {
            goldStarEarnedAmount = goldStarEarnedAmount + gd.goldStarAmount[i];
        }
        starTotalEarnedAmount = bronzeStarEarnedAmount + silverStarEarnedAmount + goldStarEarnedAmount;
        StartCoroutine(waitasec());
    }

    public void SetText()
    {
        starTotal.text = starTotalEarnedAmount + " / " + starTotalAmount;
        bronzeStarTotal.text = bronzeStarEarnedAmount + " / " + bronzeStarTotalAmount;
        silverStarTotal.text = silverStarEarnedAmount + " / " + silverStarTotalAmount;
        goldStarTotal.text = goldStarEarnedAmount + " / " + goldStarTotalAmount;
    }

    IEnumerator waitasec()
    {
        yield return new WaitForSeconds(0.1f);
        SetText();
    }
}
