/*
 * When the scene starts, fetches the GameData singleton, finds the object named MainMenu and plays
 * its MainMenuSlideOn animation to bring the menu into view.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class MainMenu : MonoBehaviour
{
    private GameObject MainMenuAnimsGO;
    private Animation MainMenuScroll;

    private GameData gd;

    void Start()
    {
        gd = GameData.Instance;
        MainMenuAnimsGO = GameObject.Find("MainMenu");
        MainMenuScroll = MainMenuAnimsGO.GetComponent<Animation>();
        MainMenuScroll.GetComponent<Animation>().Play("MainMenuSlideOn"); // show main menu
        if (!gd.purchaseMade)
        {
        }
    }
}
