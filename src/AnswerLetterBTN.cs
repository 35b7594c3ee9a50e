/*
 * Records where each answer-letter button sits and swaps the sprite for a space. Every button
 * clears the shared gd.AnsXPos and gd.AnsYPos arrays in Start. After 0.15 s it writes its own
 * local position into slot AnswerOrder - 1; for example, AnswerOrder 3 writes slot 2.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AnswerLetterBTN : MonoBehaviour
{
    //References
    private GameData gd;

    public int AnswerOrder;
    public char AnswerLetter;
    public string tempLetter;
    public Image thisLetter;

    // Start is called before the first frame update
    void Start()
    {
        gd = GameData.Instance;

        //resets position arrays
        System.Array.Clear(gd.AnsXPos, 0, gd.AnsXPos.Length);
        System.Array.Clear(gd.AnsYPos, 0, gd.AnsYPos.Length);
        StartCoroutine(waitToGetPos());
    }

    public void AnswerClick()
    {
        GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);
    }

    IEnumerator waitToGetPos()
    {
        yield return new WaitForSeconds(0.15f);
        gd.AnsXPos[AnswerOrder-1] = transform.localPosition.x;
        gd.AnsYPos[AnswerOrder - 1] = transform.localPosition.y;
        tempLetter = AnswerLetter.ToString();
        // A space letter takes sprite 26 of gd.LetterImages. Other letters keep their current
        // sprite.
        if (tempLetter.ToUpper() == " ")
        {
            thisLetter.sprite = gd.LetterImages[26];
        }
    }

    public void SetAnswerLet()
    {
    }
}
