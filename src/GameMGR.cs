using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sets up the puzzle: the 16 letter buttons and one answer slot per letter of the answer.
/// </summary>
public class GameMGR : MonoBehaviour
{
    //References
    private GameData gd;
    private GameUpdate GU; //holds the letter buttons and their images

    //answer slot template, copied once per answer letter into AnswerWindow
    public GameObject AnswerIcon;
    public AnswerLetterBTN ALB;
    public GameObject AnswerWindow;
    GameObject instantiated;

    private const float SlotWidth = 70f; // width taken by one answer slot

    // Start is called before the first frame update
    void Start()
    {
        gd = GameData.Instance;
        GU = GameObject.Find("GameUpdateObj").GetComponent<GameUpdate>();
        CreateLetters();
    }

    /// <summary>
    /// The answer's letters plus random ones up to 16, shuffled, go onto the buttons in order
    /// 1 to 16. Answers of up to 8 letters take one row of slots, longer ones two.
    /// </summary>
    public void CreateLetters()
    {
        string answer = gd.LevelAnswers[gd.WhichPic(gd.LevelDone)].ToUpper();

        List<char> letters = new List<char>(answer.ToCharArray());
        while (letters.Count < 16)
        {
            letters.Add((char)('A' + Random.Range(0, 26)));
        }
        for (int i = letters.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            char temp = letters[i];
            letters[i] = letters[j];
            letters[j] = temp;
        }

        for (int i = 0; i < 16; i++)
        {
            SelectLetterBTN SLB = GU.SelLetBtns[i].GetComponent<SelectLetterBTN>();
            SLB.whichLetter = letters[i];
            SLB.letOrderNum = i + 1;
            GU.SelLetImages[i].sprite = gd.GetLetterImage(letters[i]);
            GU.SelLetBtns[i].transform.localPosition = new Vector3(SLB.GetXPos(i + 1), SLB.GetYPos(i + 1), 0);
        }

        // The top row takes the first half; GetAnsYPos knows the heights 26.5 and -26.5.
        int topCount = answer.Length <= 8 ? answer.Length : (answer.Length + 1) / 2;
        for (int i = 0; i < answer.Length; i++)
        {
            bool top = i < topCount;
            int rowCount = top ? topCount : answer.Length - topCount;
            int place = top ? i : i - topCount;
            float y = answer.Length <= 8 ? 0f : (top ? 26.5f : -26.5f);

            // The template is edited before each copy, as CatSpawn does with its rows.
            ALB.AnswerOrder = i + 1;
            ALB.AnswerLetter = answer[i];
            instantiated = Instantiate(AnswerIcon, new Vector3(0, 0, 0), Quaternion.identity);
            instantiated.transform.SetParent(AnswerWindow.transform);
            instantiated.transform.localScale = new Vector3(1f, 1f, 1f);
            instantiated.transform.localPosition = new Vector3((place - (rowCount - 1) / 2f) * SlotWidth, y, 0);
        }
    }
}
