using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Gives each coin its own endless glint cycle at a dim resting alpha of 0.3.
/// </summary>
public class GoldCoinAnim : MonoBehaviour
{
    public Image coinImage;

    //as coins load in they are given a random time to fade out, then wait to return to view
    void Awake()
    {
        Color c = coinImage.color;
        c.a = 0.3f;
        coinImage.color = c;
        StartCoroutine(RandomWait());
    }
    //random wait time from 0.25 to 10.0 seconds
    IEnumerator RandomWait()
    {
        float rnd = Random.Range(0.25f, 10.0f);
        yield return new WaitForSeconds(rnd);
        StartCoroutine(FadeUp(coinImage, 0.45f));//fade up after random wait time
    }
    //steps the coin's alpha from 0.3f up to range
    IEnumerator FadeUp(Image coinImage, float range)
    {
        for (float f = 0.3f; f <= range; f += 0.1f)
        {
            Color c = coinImage.color;
            c.a = f;
            coinImage.color = c;
            yield return new WaitForSeconds(0.1f);
        }
        StartCoroutine(FadeDown(coinImage, 0.3f));//start fade down
    }
    //steps the coin's alpha from 0.4f back down to range, then waits a random time and starts a new fade up
    IEnumerator FadeDown(Image coinImage, float range)
    {
        for (float f = 0.4f; f >= range; f -= 0.1f)
        {
            Color c = coinImage.color;
            c.a = f;
            coinImage.color = c;
            yield return new WaitForSeconds(0.1f);
        }

        float rnd = Random.Range(1.0f, 8.0f);
        yield return new WaitForSeconds(rnd);

        StartCoroutine(FadeUp(coinImage, 0.45f));
    }


}
