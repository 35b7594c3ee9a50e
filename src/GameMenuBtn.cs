/*
 * Button handlers for the game screen: both play the click sound from GameData, and the back
 * button also returns to the main menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMenuBtn : MonoBehaviour
{

    private GameData gd;


    // Use this for initialization
    void Start()
    {

        gd = GameData.Instance;
    }

    public void HintClick()
    {
        GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);
    }

    public void BackClick()
    {
        GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);
        SceneManager.LoadScene("MainMenuScene");
        // LoadScene completes on the next frame, so this assignment still runs after the load is
        // requested.
        gd.whichScene = 1;
    }

}
