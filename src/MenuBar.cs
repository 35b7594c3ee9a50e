/*
 * Shows the player's coin balance from the GameData singleton, refreshing the label every frame so
 * purchases elsewhere appear immediately.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MenuBar : MonoBehaviour
{
    GameData gd;

    public Text coinAmount;

    void Start()
    {
        gd = GameData.Instance;
    }

    void Update()
    {
        coinAmount.text = gd.ChaosCoinAmount.ToString();//display chaos coins
    }

    private void ChaosBankClick()
    {
        
    }
}
