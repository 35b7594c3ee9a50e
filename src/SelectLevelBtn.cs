using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One row of the category list; CatSpawn sets LevelNum, the category, on the template before each
/// copy.
/// </summary>
public class SelectLevelBtn : MonoBehaviour
{
    //References
    private GameData gd;

    public int LevelNum;

    // Start is called before the first frame update
    void Start()
    {
        gd = GameData.Instance;
    }

    /// <summary>
    /// A locked category only plays the error sound. Otherwise it opens the first mode not yet
    /// complete: bronze, silver, then gold, which stays open once all three are done.
    /// </summary>
    public void SelectLevelClick()
    {
        if (gd.catLocked[LevelNum])
        {
            GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
            return;
        }

        GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);
        gd.GetLastModeDone(LevelNum);
        if (!gd.ModeCompB)
        {
            gd.GameMode = 0;
        }
        else if (!gd.ModeCompS)
        {
            gd.GameMode = 1;
        }
        else
        {
            gd.GameMode = 2;
        }

        // Three levels per category, e.g. category 1 in silver is level 4.
        gd.LevelSelected = LevelNum * 3 + gd.GameMode;
        gd.LevelDone = gd.GetLevelDone(gd.LevelSelected);
        gd.LevelAnswers = gd.AllLevelAnswers[gd.LevelSelected];

        SceneManager.LoadScene("GameScene");
        gd.whichScene = 2;
    }
}
