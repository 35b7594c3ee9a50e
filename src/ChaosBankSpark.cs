/*
 * Makes a spark image blink at random intervals. After a random wait of 0.5 to 1.5 s, FadeUp
 * raises alpha from 0 in steps of 0.1 every 0.1 s up to about 1. FadeDown, called with range 0,
 * then sets alpha to 0 once, waits 0.1 s and restarts the random wait, looping for the object's
 * lifetime.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ChaosBankSpark : MonoBehaviour
{
    //spark effect
    public Image chaosBankSpark;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(rndFadeStart());
    }

    IEnumerator rndFadeStart()
    {
        float rnd = UnityEngine.Random.Range(0.5f, 1.5f);
        yield return new WaitForSeconds(rnd);
        StartCoroutine(FadeUp(chaosBankSpark, 1.0f));
    }

    IEnumerator FadeDown(Image effectImage, float range)
    {
        float i = 0f;
        while (i <= range)
        {
            Color c = effectImage.color;
            c.a = i;
            effectImage.color = c;
            yield return new WaitForSeconds(0.1f);
            i += 0.1f;
        }
        StartCoroutine(rndFadeStart());
    }

    IEnumerator FadeUp(Image effectImage, float range)
    {
        float i = 0f;
        while (i <= range)
        {
            Color c = effectImage.color;
            c.a = i;
            effectImage.color = c;
            yield return new WaitForSeconds(0.1f);
            i += 0.1f;
        }
        StartCoroutine(FadeDown(effectImage, 0f));
    }
}
