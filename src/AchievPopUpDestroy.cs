/*
 * Removes a pop-up either 3 seconds after it starts or at once when CloseClick is called,
 * whichever comes first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AchievPopUpDestroy : MonoBehaviour
{
    //References
    private GameData gd;
    // Start is called before the first frame update
    void Start()
    {
        gd = GameData.Instance;

        StartCoroutine(waitasec());
    }

    IEnumerator waitasec()
    {
        yield return new WaitForSeconds(3f);
        Destroy(this.gameObject);
    }

    public void CloseClick()
    {
        Destroy(this.gameObject);
    }
}
