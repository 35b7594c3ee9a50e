/*
 * Drives one letter button on a word-guessing board. Clicking it sends a copy of its letter flying
 * from its board slot to the next free answer slot, records the letter in the shared GameData and
 * greys the button out. Buttons coordinate only through flags on the GameData singleton:
 * SelAnsIsMov blocks a second click or hint step while a tile is in flight, AnsWrong and the
 * backspace flags relight buttons, and the ClearHint and Done flags run a chain in which each
 * button checks, frame by frame, whether its letter is the next answer letter and, if so, clicks
 * itself. A letter travels LetterClick, WaitToMove, MoveTo1, TurnOffBTN, MoveAnswerLet; Start must
 * run first to cache the shared tile objects and reset the step flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

public class SelectLetterBTN : MonoBehaviour {
	
	/// <summary>
	/// Cached GameData singleton; every signal passed between buttons in this class is a flag on
	/// it.
	/// </summary>
	GameData gd;
	
	/// <summary>
	/// Transform of the shared LetterMove tile, set in LetterClick and animated by MoveTo1.
	/// </summary>
	Transform movingPiece1;

	GameObject letterHitPriv;
	public Transform letterHitPub;
	
	public Image letterhitImage;
	
	/// <summary>
	/// Index into gd.LevelAnswers for the current level, fixed once in Start.
	/// </summary>
	int whichPic;
	public char whichLetter; // Set in GameMGR.CreateLetters.
	public char[] storedLetters;
	
	/// <summary>
	/// True while this button is lit and clickable; the backspace check in Update only revives a
	/// button where it is false.
	/// </summary>
	public bool turnOn = true;
	
	/// <summary>
	/// Board slot 1 to 16; GetXPos and GetYPos turn it into the start position of the flying tile.
	/// </summary>
	public int letOrderNum;  // SET IN GAMEMGR ON CREATE LETTERS
	
	/// <summary>
	/// One flying tile shared by every button; SelAnsIsMov keeps two buttons from driving it at
	/// once.
	/// </summary>
	GameObject LetterMoveObj;
	Image LetterMoveImage;
	Image tempImage;
	Button tempButton;
	
	/// <summary>
	/// Answer slot N shows the Nth letter placed, filled by MoveAnswerLet when hitCount equals N.
	/// </summary>
	GameObject LetterAnsObj1;
	Image LetterAnsImage1;

	GameObject LetterAnsObj2;
	Image LetterAnsImage2;

	GameObject LetterAnsObj3;
	Image LetterAnsImage3;

	GameObject LetterAnsObj4;
	Image LetterAnsImage4;

	GameObject LetterAnsObj5;
	Image LetterAnsImage5;

	GameObject LetterAnsObj6;
	Image LetterAnsImage6;

	GameObject LetterAnsObj7;
	Image LetterAnsImage7;

	GameObject LetterAnsObj8;
	Image LetterAnsImage8;

	GameObject LetterAnsObj9;
	Image LetterAnsImage9;

	GameObject LetterAnsObj10;
	Image LetterAnsImage10;

	GameObject LetterAnsObj11;
	Image LetterAnsImage11;

	GameObject LetterAnsObj12;
	Image LetterAnsImage12;

	GameObject LetterAnsObj13;
	Image LetterAnsImage13;

	GameObject LetterAnsObj14;
	Image LetterAnsImage14;

	GameObject LetterAnsObj15;
	Image LetterAnsImage15;

	GameObject LetterAnsObj16;
	Image LetterAnsImage16;

	/// <summary>
	/// hintDone1 latches FirstHint so it runs once per reset by ClearHint1 instead of every frame.
	/// </summary>
	public bool hintDone1;
	public bool hintDone2;
	public bool hintDone3;
	public bool hintDone4;
	public bool hintDone5;
	public bool hintDone6;
	public bool hintDone7;
	public bool hintDone8;
	public bool hintDone9;
	public bool hintDone10;
	public bool hintDone11;
	public bool hintDone12;
	public bool hintDone13;
	public bool hintDone14;
	public bool hintDone15;
	public bool hintDone16;
	public bool hintDone17;

	/// <summary>
	/// Per-button latches for hint steps 2 to 17: each button runs LetterHint for a step at most
	/// once until ResetClearFound clears it. Start sets them all false, overriding these initial
	/// values.
	/// </summary>
	public bool clearDone2 = true;
	public bool clearDone3 = true;
	public bool clearDone4 = true;
	public bool clearDone5 = true;
	public bool clearDone6 = true;
	public bool clearDone7 = true;
	public bool clearDone8 = true;
	public bool clearDone9 = true;
	public bool clearDone10 = true;
	public bool clearDone11 = true;
	public bool clearDone12 = true;
	public bool clearDone13 = true;
	public bool clearDone14 = true;
	public bool clearDone15 = true;
	public bool clearDone16 = true;
	public bool clearDone17 = true;
	
	void Start () {
		
		gd = GameData.Instance;
		
		// FIND MOVING LETTER OBJ
		LetterMoveObj = GameObject.Find("LetterMove");
		// GameObject.Find returns null when no object has that name, so this line throws if the
		// scene lacks LetterMove; each AnswerLetter lookup below has the same requirement.
		LetterMoveImage = LetterMoveObj.GetComponent<Image>();
		
		// whichPic must be a valid index into gd.LevelAnswers, which LetterClick, FirstHint and
		// both hint methods read.
		whichPic = gd.WhichPic(gd.LevelDone);

		hintDone1 = false;
		hintDone2 = false;
		hintDone3 = false;
		hintDone3 = false;
		hintDone4 = false;
		hintDone5 = false;
		hintDone6 = false;
		hintDone7 = false;
		hintDone8 = false;
		hintDone9 = false;
		hintDone10 = false;
		hintDone11 = false;
		hintDone12 = false;
		hintDone13 = false;
		hintDone14 = false;
		hintDone15 = false;
		hintDone16 = false;
		hintDone17 = false;

		// Opens every hint step for this button; without this the true initializers would stop
		// LetterHint from ever running.
		clearDone2 = false;
		clearDone3 = false;
		clearDone4 = false;
		clearDone5 = false;
		clearDone6 = false;
		clearDone7 = false;
		clearDone8 = false;
		clearDone9 = false;
		clearDone10 = false;
		clearDone11 = false;
		clearDone12 = false;
		clearDone13 = false;
		clearDone14 = false;
		clearDone15 = false;
		clearDone16 = false;
		clearDone17 = false;

		// Done2 to Done16 gate steps 3 to 17 in Update, so after this reset only step 2 of the
		// hint chain can open.
		gd.Done2 = false;
		gd.Done3 = false;
		gd.Done4 = false;
		gd.Done5 = false;
		gd.Done6 = false;
		gd.Done7 = false;
		gd.Done8 = false;
		gd.Done9 = false;
		gd.Done10 = false;
		gd.Done11 = false;
		gd.Done12 = false;
		gd.Done13 = false;
		gd.Done14 = false;
		gd.Done15 = false;
		gd.Done16 = false;
		
		tempImage = this.gameObject.GetComponent<Image>();
		tempImage.color = gd.OnColor;

		tempButton = this.gameObject.GetComponent<Button>();
		tempButton.interactable = true;
		
		turnOn = true;
		
		// Off-screen spot that hides each answer slot until MoveAnswerLet moves a letter into it.
		Vector3 offObject = Vector3.zero;
		offObject.x = -1000;
		offObject.y = -1000;
		offObject.z = 10;

		LetterAnsObj1 = GameObject.Find("AnswerLetter1");
		LetterAnsImage1 = LetterAnsObj1.GetComponent<Image>();
		LetterAnsObj1.transform.localPosition = offObject;

		LetterAnsObj2 = GameObject.Find("AnswerLetter2");
		LetterAnsImage2 = LetterAnsObj2.GetComponent<Image>();
		LetterAnsObj2.transform.localPosition = offObject;

		LetterAnsObj3 = GameObject.Find("AnswerLetter3");
		LetterAnsImage3 = LetterAnsObj3.GetComponent<Image>();
		LetterAnsObj3.transform.localPosition = offObject;

		LetterAnsObj4 = GameObject.Find("AnswerLetter4");
		LetterAnsImage4 = LetterAnsObj4.GetComponent<Image>();
		LetterAnsObj4.transform.localPosition = offObject;

		LetterAnsObj5 = GameObject.Find("AnswerLetter5");
		LetterAnsImage5 = LetterAnsObj5.GetComponent<Image>();
		LetterAnsObj5.transform.localPosition = offObject;

		LetterAnsObj6 = GameObject.Find("AnswerLetter6");
		LetterAnsImage6 = LetterAnsObj6.GetComponent<Image>();
		LetterAnsObj6.transform.localPosition = offObject;

		LetterAnsObj7 = GameObject.Find("AnswerLetter7");
		LetterAnsImage7 = LetterAnsObj7.GetComponent<Image>();
		LetterAnsObj7.transform.localPosition = offObject;

		LetterAnsObj8 = GameObject.Find("AnswerLetter8");
		LetterAnsImage8 = LetterAnsObj8.GetComponent<Image>();
		LetterAnsObj8.transform.localPosition = offObject;

		LetterAnsObj9 = GameObject.Find("AnswerLetter9");
		LetterAnsImage9 = LetterAnsObj9.GetComponent<Image>();
		LetterAnsObj9.transform.localPosition = offObject;

		LetterAnsObj10 = GameObject.Find("AnswerLetter10");
		LetterAnsImage10 = LetterAnsObj10.GetComponent<Image>();
		LetterAnsObj10.transform.localPosition = offObject;

		LetterAnsObj11 = GameObject.Find("AnswerLetter11");
		LetterAnsImage11 = LetterAnsObj11.GetComponent<Image>();
		LetterAnsObj11.transform.localPosition = offObject;

		LetterAnsObj12 = GameObject.Find("AnswerLetter12");
		LetterAnsImage12 = LetterAnsObj12.GetComponent<Image>();
		LetterAnsObj12.transform.localPosition = offObject;

		LetterAnsObj13 = GameObject.Find("AnswerLetter13");
		LetterAnsImage13 = LetterAnsObj13.GetComponent<Image>();
		LetterAnsObj13.transform.localPosition = offObject;

		LetterAnsObj14 = GameObject.Find("AnswerLetter14");
		LetterAnsImage14 = LetterAnsObj14.GetComponent<Image>();
		LetterAnsObj14.transform.localPosition = offObject;

		LetterAnsObj15 = GameObject.Find("AnswerLetter15");
		LetterAnsImage15 = LetterAnsObj15.GetComponent<Image>();
		LetterAnsObj15.transform.localPosition = offObject;

		LetterAnsObj16 = GameObject.Find("AnswerLetter16");
		LetterAnsImage16 = LetterAnsObj16.GetComponent<Image>();
		LetterAnsObj16.transform.localPosition = offObject;

	} // END START FUNCTION
		
	void Update () {

		// ClearHint1 resets hint one: hintDone1 goes false so FirstHint runs again while hintUsed1
		// is set. The flag itself is cleared 0.1 s later by waitaSec, so every button's Update
		// sees it first.
		if (gd.ClearHint1) {

			StartCoroutine(waitaSec(1));
			hintDone1 = false;
		}

		if (gd.hintUsed1 && ! hintDone1) {
			FirstHint();
		}

		// Step N of the chain (2 to 17) opens when ClearHintN is set, this button has not tried
		// step N, no tile is moving and step N-1 has placed its letter (DoneN-1). Example: with
		// ClearHint2 and ClearHint3 both set, step 2 clicks the first answer letter and sets
		// Done2, but step 3 waits until that tile lands and SelAnsIsMov goes false.
		if (gd.ClearHint2 && ! clearDone2 && ! gd.SelAnsIsMov) {

			// The latch is set before LetterHint so a button whose letter does not match is not
			// asked again every frame.
			clearDone2 = true;
			LetterHint(2);
		}

		if (gd.ClearHint3 && ! clearDone3 && ! gd.SelAnsIsMov && gd.Done2) {

			clearDone3 = true;
			LetterHint(3);
		}

		if (gd.ClearHint4 && ! clearDone4 && ! gd.SelAnsIsMov && gd.Done3) {

			clearDone4 = true;
			LetterHint(4);
		}

		if (gd.ClearHint5 && ! clearDone5 && ! gd.SelAnsIsMov && gd.Done4) {
			
			clearDone5 = true;
			LetterHint(5);
		}

		if (gd.ClearHint6 && ! clearDone6 && ! gd.SelAnsIsMov && gd.Done5) {
			
			clearDone6 = true;
			LetterHint(6);
		}

		if (gd.ClearHint7 && ! clearDone7 && ! gd.SelAnsIsMov && gd.Done6) {
			
			clearDone7 = true;
			LetterHint(7);
		}

		if (gd.ClearHint8 && ! clearDone8 && ! gd.SelAnsIsMov && gd.Done7) {
			
			clearDone8 = true;
			LetterHint(8);
		}

		if (gd.ClearHint9 && ! clearDone9 && ! gd.SelAnsIsMov && gd.Done8) {
			
			clearDone9 = true;
			LetterHint(9);
		}

		if (gd.ClearHint10 && ! clearDone10 && ! gd.SelAnsIsMov && gd.Done9) {
			
			clearDone10 = true;
			LetterHint(10);
		}
		
		if (gd.ClearHint11 && ! clearDone11 && ! gd.SelAnsIsMov && gd.Done10) {
			
			clearDone11 = true;
			LetterHint(11);
		}
		
		if (gd.ClearHint12 && ! clearDone12 && ! gd.SelAnsIsMov && gd.Done11) {
			
			clearDone12 = true;
			LetterHint(12);
		}
		
		if (gd.ClearHint13 && ! clearDone13 && ! gd.SelAnsIsMov && gd.Done12) {
			
			clearDone13 = true;
			LetterHint(13);
		}
		
		if (gd.ClearHint14 && ! clearDone14 && ! gd.SelAnsIsMov && gd.Done13) {
			
			clearDone14 = true;
			LetterHint(14);
		}
		
		if (gd.ClearHint15 && ! clearDone15 && ! gd.SelAnsIsMov && gd.Done14) {
			
			clearDone15 = true;
			LetterHint(15);
		}
		
		if (gd.ClearHint16 && ! clearDone16 && ! gd.SelAnsIsMov && gd.Done15) {
			
			clearDone16 = true;
			LetterHint(16);
		}

		// Last step of the chain; its LetterHint case sets no Done flag because no later step
		// waits on one.
		if (gd.ClearHint17 && ! clearDone17 && ! gd.SelAnsIsMov && gd.Done16) {
			
			clearDone17 = true;
			LetterHint(17);
		}

		// Revives the grey button showing gd.backSpaceLetter. backSpaceHit is cleared here, so if
		// two grey buttons carry the same letter only the first whose Update runs is revived.
		if (gd.backSpaceHit && ! turnOn && whichLetter == gd.backSpaceLetter) {
			
			tempImage = this.gameObject.GetComponent<Image>();
			tempImage.color = gd.OnColor;
			
			tempButton = this.gameObject.GetComponent<Button>();
			tempButton.interactable = true;
			
			gd.backSpaceHit = false;
			turnOn = true;
		}
		
		// Everything below only matters while a wrong answer is flagged.
		if (gd.AnsWrong == false)
			return;
	
		// On a wrong answer each button is relit, unless a tile is still moving or hint one is
		// active, which keeps FirstHint's lit and grey pattern. AnsWrong is cleared 0.1 s later
		// rather than here, so buttons updating later in the same frame still see it.
		if (gd.AnsWrong && ! gd.SelAnsIsMov && ! gd.hintUsed1) {

			tempImage = this.gameObject.GetComponent<Image>();
			tempImage.color = gd.OnColor;
			
			tempButton = this.gameObject.GetComponent<Button>();
			tempButton.interactable = true;
			
			turnOn = true;
			StartCoroutine(waitamoment());
		}
		
	} // *** END UPDATE ***
	
	/// <summary>
	/// After 0.1 s clears the ClearHint flag numbered x; an x outside 1 to 17 only waits.
	/// </summary>
	IEnumerator waitaSec(int x) {

		yield return new WaitForSeconds(0.1f);
		switch(x) {

			case 1:	
				gd.ClearHint1 = false;
				break;

			case 2:	
				gd.ClearHint2 = false;
				break;

			case 3:	
				gd.ClearHint3 = false;
				break;

			case 4:	
				gd.ClearHint4 = false;
				break;

			case 5:	
				gd.ClearHint5 = false;
				break;

			case 6:	
				gd.ClearHint6 = false;
				break;

			case 7:	
				gd.ClearHint7 = false;
				break;

			case 8:	
				gd.ClearHint8 = false;
				break;

			case 9:	
				gd.ClearHint9 = false;
				break;

			case 10:	
				gd.ClearHint10 = false;
				break;

			case 11:	
				gd.ClearHint11 = false;
				break;
	
			case 12:	
				gd.ClearHint12 = false;
				break;

			case 13:	
				gd.ClearHint13 = false;
				break;

			case 14:	
				gd.ClearHint14 = false;
				break;

			case 15:	
				gd.ClearHint15 = false;
				break;

			case 16:	
				gd.ClearHint16 = false;
				break;

			case 17:	
				gd.ClearHint17 = false;
				break;
		}
	}

	/// <summary>
	/// Delayed clear of AnsWrong, giving all buttons time to react to it in Update.
	/// </summary>
	IEnumerator waitamoment() {

		yield return new WaitForSeconds(0.1f);
		gd.AnsWrong = false;
	}

	/// <summary>
	/// Called by the button itself and by both hint methods. A click is taken only while the answer
	/// has room (its length exceeds the letters selected so far) and no tile is moving; otherwise
	/// nothing changes. Example: a 3-letter answer with 3 letters selected ignores the click.
	/// </summary>
	public void LetterClick() {
		
		// Nominal flight duration passed to MoveTo1; see there for how long the flight actually
		// lasts.
		float moveTm = 6f;

		if (gd.LevelAnswers[whichPic].Length > gd.selectedLetters.Length
		    && ! gd.SelAnsIsMov) {
			
			// hitCount becomes the 1-based answer slot this letter fills; AnsXPos and AnsYPos are
			// read at hitCount-1.
			gd.hitCount += 1;
			gd.canBackSpace = true;
			
			GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);
			
			// Cleared only in MoveTo1 when the tile lands; until then further clicks and hint
			// steps are refused.
			gd.SelAnsIsMov = true;
			
			// Inserting at index 0 keeps the newest letter first: clicking C, then A, then T gives
			// "TAC".
			gd.selectedLetters = gd.selectedLetters.Insert(0,whichLetter.ToString());
			LetterMoveObj.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
			
			movingPiece1 = LetterMoveObj.transform;
			
			Vector3 startPosition = Vector3.zero;
			// The tile starts over this button's own board slot.
			startPosition.x = GetXPos(letOrderNum) ;
			startPosition.y = GetYPos(letOrderNum);
			startPosition.z = 10f;
			
			LetterMoveObj.transform.localPosition = startPosition;

			Vector3 targetPosition = Vector3.zero;
			targetPosition.x = gd.AnsXPos[gd.hitCount-1] ;
			targetPosition.y = GetAnsYPos();
			targetPosition.z = 10f;
			
			movingPiece1.transform.localPosition = startPosition;
			
			// The flight starts 0.05 s later; the tile is shown at its start position just below.
			StartCoroutine(WaitToMove(startPosition, targetPosition, moveTm));
			
			LetterMoveObj.SetActive(true);

			// The button greys out 0.1 s after the click, once the flight is under way.
			StartCoroutine(WaitToTurnOff());
			
		} else {
			
			return;
		}
	} // *** END LETTERCLICK ***
	
	IEnumerator WaitToMove(Vector3 x, Vector3 y, float z) {
		
		yield return new WaitForSeconds(0.05f);
		
		StartCoroutine(MoveTo1(x,y,z));
	}

	/// <summary>
	/// Marks the button as used; turnOn false is what lets backspace revive it later.
	/// </summary>
	IEnumerator WaitToTurnOff() {
		
		yield return new WaitForSeconds(0.1f);

		tempImage = this.gameObject.GetComponent<Image>();
		tempImage.color = gd.OffColor;
		
		tempButton = this.gameObject.GetComponent<Button>();
		tempButton.interactable = false;
		
		turnOn = false;
	}
	
	/// <summary>
	/// lastTime is set once, so timeElapsed is the total time since the coroutine started and t
	/// grows by a larger step each frame. At 60 fps, t after frame k is about k(k+1)/720, reaching
	/// 1 near frame 27, roughly 0.45 s with timeDur 6. Real time is used, so Time.timeScale has no
	/// effect.
	/// </summary>
	IEnumerator MoveTo1(Vector3 startPos, Vector3 targetPosition, float timeDur)
	{
		float t = 0f;
		float lastTime = Time.realtimeSinceStartup;
		
		while (t < 1)
		{
			float timeElapsed = Time.realtimeSinceStartup - lastTime;
			movingPiece1.transform.localPosition = Vector3.Lerp(startPos, targetPosition, t);
			t += timeElapsed / timeDur;
			yield return null;
		}
		// Snaps to the exact target, since the last step usually carries t past 1.
		movingPiece1.transform.localPosition = targetPosition;
		// The answer slot is filled before SelAnsIsMov clears, so no other click can change
		// hitCount between the click and MoveAnswerLet.
		TurnOffBTN();
		gd.SelAnsIsMov = false;
	} // *** END MOVEobj1 COROUTINE ***
	
	public void TurnOffBTN() {
		
		LetterMoveObj.SetActive(false);
		
		MoveAnswerLet();
	} // *** END TURNOFFBTN FUNCTION***
	
	/// <summary>
	/// Maps the stored y of answer slot hitCount-1 to a local y: exactly 26.5 gives -110, exactly
	/// -26.5 gives -160, any other value -147. The equality tests need those exact floats, and
	/// hitCount must be at least 1 or the index -1 throws.
	/// </summary>
	public float GetAnsYPos() {
		
		float Ypos = 0;
		
		if (gd.AnsYPos[gd.hitCount-1] == 26.5f) {
			Ypos = -110f;
		} else {
			if (gd.AnsYPos[gd.hitCount-1] == -26.5f) {
				Ypos = -160f;
			} else {
				Ypos = -147f;
			}
		}
		
		return Ypos;
	}
	
	
	
	/// <summary>
	/// Shows this button's letter in the answer slot numbered hitCount, at the same target the
	/// flying tile used. A hitCount of 0 or above 16 changes nothing.
	/// </summary>
	public void MoveAnswerLet() {
		
		if (gd.hitCount > 0) {
			
			Vector3 targetPosition = new Vector3(0, 0, 10);
			
			targetPosition.x = gd.AnsXPos[gd.hitCount-1] ;
			targetPosition.y = GetAnsYPos();
			targetPosition.z = 10f;
			
			switch (gd.hitCount) {
			case 1:
			{
				LetterAnsImage1.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj1.transform.localPosition = targetPosition;
				break;
			}
			case 2:
			{
				LetterAnsImage2.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj2.transform.localPosition = targetPosition;
				break;
			}
			case 3:
			{
				LetterAnsImage3.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj3.transform.localPosition = targetPosition;
				break;
			}
			case 4:
			{
				LetterAnsImage4.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj4.transform.localPosition = targetPosition;
				break;
			}
			case 5:
			{
				LetterAnsImage5.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj5.transform.localPosition = targetPosition;
				break;
			}
			case 6:
			{
				LetterAnsImage6.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj6.transform.localPosition = targetPosition;
				break;
			}
			case 7:
			{
				LetterAnsImage7.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj7.transform.localPosition = targetPosition;
				break;
			}
			case 8:
			{
				LetterAnsImage8.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj8.transform.localPosition = targetPosition;
				break;
			}
			case 9:
			{
				LetterAnsImage9.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj9.transform.localPosition = targetPosition;
				break;
			}
			case 10:
			{
				LetterAnsImage10.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj10.transform.localPosition = targetPosition;
				break;
			}
			case 11:
			{
				LetterAnsImage11.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj11.transform.localPosition = targetPosition;
				break;
			}
			case 12:
			{
				LetterAnsImage12.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj12.transform.localPosition = targetPosition;
				break;
			}
			case 13:
			{
				LetterAnsImage13.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj13.transform.localPosition = targetPosition;
				break;
			}
			case 14:
			{
				LetterAnsImage14.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj14.transform.localPosition = targetPosition;
				break;
			}
			case 15:
			{
				LetterAnsImage15.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj15.transform.localPosition = targetPosition;
				break;
			}
			case 16:
			{
				LetterAnsImage16.GetComponent<Image>().sprite = gd.GetLetterImage(whichLetter);
				LetterAnsObj16.transform.localPosition = targetPosition;
				break;
			}
			}
		} // *** END IF ***
	} // *** END MOVEANSWERLET FUNCTION ***
	
	/// <summary>
	/// Two rows of eight: slots 1 to 8 and 9 to 16 share the same column x values, and GetYPos
	/// picks the row. Example: slot 11 gives x -104 and y -393. Numbers outside 1 to 16 give x 0.
	/// </summary>
	public float GetXPos(int x) {
		
		float xpos = 0;
		
		switch(x) {

			case 1:
				{
					xpos = -250f;
					break;
				}
			case 2:
				{
					xpos = -182f;
					break;
				}
			case 3:
				{	
					xpos = -104;
					break;
				}
			case 4:
				{	
					xpos = -36f;
					break;
				}
			case 5:
				{	
					xpos = 38f;
					break;
				}
			case 6:
				{
					xpos = 116f;
					break;
				}
			case 7:
				{
					xpos = 183f;
					break;
				}
			case 8:
				{
					xpos = 258f;
					break;
				}

			case 9:
				{
					xpos = -250f;
					break;
				}
			case 10:
				{
					xpos = -182f;
					break;
				}
			case 11:
				{	
					xpos = -104;
					break;
				}
			case 12:
				{	
					xpos = -36f;
					break;
				}
			case 13:
				{	
					xpos = 38f;
					break;
				}
			case 14:
				{
					xpos = 116f;
					break;
				}
			case 15:
				{
					xpos = 183f;
					break;
				}
			case 16:
				{
					xpos = 258f;
					break;
				}
			default:
			{
				break;
			}
		}
		return xpos;
	} // *** END GETXPOS FUNCTION ***
	
	/// <summary>
	/// Anything below 9, including 0 and negatives, is placed in the upper row at -306; the rest go
	/// to -393.
	/// </summary>
	public float GetYPos(int x) {
		
		float ypos = 0;

		if ((x) < 9) {
			ypos = -306f;
		} else {
			ypos = -393f;
		}
		
		return ypos;
	}
	

	/// <summary>
	/// Only the loop decides the final state, because the lit step at the top is overwritten by the
	/// grey step before it. The button ends lit and clickable only if its letter occurs in the
	/// upper-cased answer; already used letters that occur are relit too. A lower-case whichLetter
	/// never matches.
	/// </summary>
	public void FirstHint() {
		tempImage = this.gameObject.GetComponent<Image>(); 
		tempImage.color = gd.OnColor;
		tempButton = this.gameObject.GetComponent<Button>();
		tempButton.interactable = true;

		string s = gd.LevelAnswers[whichPic].ToUpper();
		char[] charArray = s.ToCharArray(0, s.Length);

		tempImage = this.gameObject.GetComponent<Image>(); 
		tempImage.color = gd.OffColor;

		tempButton = this.gameObject.GetComponent<Button>();
		tempButton.interactable = false;
		
		for(int i = 0; i < charArray.Length; i++) {
			
			if (whichLetter == charArray[i]) {

				tempImage = this.gameObject.GetComponent<Image>(); 
				tempImage.color = gd.OnColor;
				tempButton = this.gameObject.GetComponent<Button>();
				tempButton.interactable = true;
			}
		}
		// Stops Update from calling this again until ClearHint1 resets the latch.
		hintDone1 = true;
	} // *** END FIRSTHINT ***
		
	/// <summary>
	/// Step hint (2 to 17) checks answer letter hint-2 and clicks this button when it matches and
	/// that position's letterFound flag is unset. The flag is shared, so with duplicate tiles the
	/// first matching button claims the letter. The answer needs at least hint-1 letters or the
	/// index throws; other hint values do nothing.
	/// </summary>
	public void SecondHint(int hint) {
		
		string s = gd.LevelAnswers[whichPic].ToUpper();
		char[] charArray = s.ToCharArray(0, s.Length);
		
		switch(hint) {
			case 2:
				if (whichLetter == charArray[0] && ! gd.letterFound1) {
					gd.letterFound1 = true;
					LetterClick();
				}
				break;
				
			case 3:
				if (whichLetter == charArray[1] && ! gd.letterFound2) {
					gd.letterFound2 = true;
					LetterClick();		
				}
				break;
				
			case 4:
				if (whichLetter == charArray[2] && ! gd.letterFound3) {
					gd.letterFound3 = true;
					LetterClick();
				}
				break;
				
			case 5:
				if (whichLetter == charArray[3] && ! gd.letterFound4) {
					gd.letterFound4 = true;
					LetterClick();
				}
				break;
				
			case 6:
				if (whichLetter == charArray[4] && ! gd.letterFound5) {
					gd.letterFound5 = true;
					LetterClick();
				}
				break;
				
			case 7:	
				if (whichLetter == charArray[5] && ! gd.letterFound6) {
					gd.letterFound6 = true;
					LetterClick();
				}
				break;
				
			case 8:		
				if (whichLetter == charArray[6] && ! gd.letterFound7) {
					gd.letterFound7 = true;
					LetterClick();
				}
				break;
				
			case 9:		
				if (whichLetter == charArray[7] && ! gd.letterFound8) {
					gd.letterFound8 = true;
					LetterClick();
				}
				break;

			
			case 10:
				if (whichLetter == charArray[8] && ! gd.letterFound9) {
					gd.letterFound9 = true;
					LetterClick();
				}
				break;
				
			case 11:		
				if (whichLetter == charArray[9] && ! gd.letterFound10) {
					gd.letterFound10 = true;
					LetterClick();
				}
				break;
				
			case 12:		
				if (whichLetter == charArray[10] && ! gd.letterFound11) {
					gd.letterFound11 = true;
					LetterClick();
				}
				break;

			case 13:		
				if (whichLetter == charArray[11] && ! gd.letterFound12) {
					gd.letterFound12 = true;
					LetterClick();
				}
				break;
				
			case 14:		
				if (whichLetter == charArray[12] && ! gd.letterFound13) {
					gd.letterFound13 = true;
					LetterClick();
				}
				break;

			
			case 15:
				if (whichLetter == charArray[13] && ! gd.letterFound14) {
					gd.letterFound14 = true;
					LetterClick();
				}
				break;
				
			case 16:		
				if (whichLetter == charArray[14] && ! gd.letterFound15) {
					gd.letterFound15 = true;
					LetterClick();
				}
				break;
				
			case 17:		
				if (whichLetter == charArray[15] && ! gd.letterFound16) {
					gd.letterFound16 = true;
					LetterClick();
				}
				break;
		}
	} // *** END SECONDHINT FUNCTION ***

	/// <summary>
	/// The hint-chain version of SecondHint, using clearFound and Done flags. Example: answer "cat"
	/// becomes "CAT"; step 4 reads index 2, 'T'. The T button clears ClearHint4, sets clearFound3
	/// and Done4 (which opens step 5), schedules the reset of its clearDone4 and clicks itself.
	/// </summary>
	public void LetterHint(int hint) {



		string s = gd.LevelAnswers[whichPic].ToUpper();
		char[] charArray = s.ToCharArray(0, s.Length);
		
		switch(hint) {
			case 2:
				// The shared clearFound flag makes the first matching button claim the letter when
				// the board holds two tiles with it.
				if (whichLetter == charArray[0] && ! gd.clearFound1) {
					gd.ClearHint2 = false;
					gd.clearFound1 = true;
					// Done2 opens step 3 in Update, which still waits for the tile sent by the
					// LetterClick below to land.
					gd.Done2 = true;
					// ResetClearFound numbers by answer position, so 1 here reopens this button's
					// clearDone2 after 0.1 s.
					StartCoroutine(ResetClearFound(1));
					LetterClick();
				}
				break;
				
			case 3:
				if (whichLetter == charArray[1] && ! gd.clearFound2) {		
					gd.ClearHint3 = false;
					gd.clearFound2 = true;
					gd.Done3 = true;
					StartCoroutine(ResetClearFound(2));
					LetterClick();
				}
				break;
				
			case 4:
				if (whichLetter == charArray[2] && ! gd.clearFound3) {
					gd.ClearHint4 = false;
					gd.clearFound3 = true;
					StartCoroutine(ResetClearFound(3));
					gd.Done4 = true;
					LetterClick();
				}
				break;
				
			case 5:
				if (whichLetter == charArray[3] && ! gd.clearFound4) {
					gd.ClearHint5 = false;
					gd.clearFound4 = true;
					StartCoroutine(ResetClearFound(4));
					gd.Done5 = true;
					LetterClick();
				}
				break;
				
			case 6:
				if (whichLetter == charArray[4] && ! gd.clearFound5) {
					gd.ClearHint6 = false;
					gd.clearFound5 = true;
					StartCoroutine(ResetClearFound(5));
					gd.Done6 = true;
					LetterClick();
				}
				break;
				
			case 7:	
				if (whichLetter == charArray[5] && ! gd.clearFound6) {
					gd.ClearHint7 = false;
					gd.clearFound6 = true;
					StartCoroutine(ResetClearFound(6));
					gd.Done7 = true;
					LetterClick();
				}
				break;
				
			case 8:		
				if (whichLetter == charArray[6] && ! gd.clearFound7) {
					gd.ClearHint8 = false;
					gd.clearFound7 = true;
					StartCoroutine(ResetClearFound(7));
					gd.Done8 = true;
					LetterClick();
				}
				break;
				
			case 9:		
				if (whichLetter == charArray[7] && ! gd.clearFound8) {
					gd.ClearHint9 = false;
					gd.clearFound8 = true;			
					StartCoroutine(ResetClearFound(8));
					gd.Done9 = true;
					LetterClick();
				}
				break;
			
			
			case 10:
				if (whichLetter == charArray[8] && ! gd.clearFound9) {
					gd.ClearHint10 = false;
					gd.clearFound9 = true;
					StartCoroutine(ResetClearFound(9));
					gd.Done10 = true;
					LetterClick();
				}
				break;
				
			case 11:		
				if (whichLetter == charArray[9] && ! gd.clearFound10) {
					gd.ClearHint11 = false;
					gd.clearFound10 = true;
					StartCoroutine(ResetClearFound(10));
					gd.Done11 = true;
					LetterClick();
				}
				break;
				
			case 12:		
				if (whichLetter == charArray[10] && ! gd.clearFound11) {
					gd.ClearHint12 = false;
					gd.clearFound11 = true;
					StartCoroutine(ResetClearFound(11));
					gd.Done12 = true;
					LetterClick();
				}
				break;
				
			case 13:		
				if (whichLetter == charArray[11] && ! gd.clearFound12) {
					gd.ClearHint13 = false;
					gd.clearFound12 = true;
					StartCoroutine(ResetClearFound(12));
					gd.Done13 = true;
					LetterClick();
				}
				break;
				
			case 14:	
				if (whichLetter == charArray[12] && ! gd.clearFound13) {
					gd.ClearHint14 = false;
					gd.clearFound13 = true;
					StartCoroutine(ResetClearFound(13));
					gd.Done14 = true;
					LetterClick();
				}
				break;
			
			
			case 15:
				if (whichLetter == charArray[13] && ! gd.clearFound14) {
					gd.ClearHint15 = false;
					gd.clearFound14 = true;
					StartCoroutine(ResetClearFound(14));
					gd.Done15 = true;
					LetterClick();
				}
				break;
				
			case 16:		
				if (whichLetter == charArray[14] && ! gd.clearFound15) {
					gd.ClearHint16 = false;
					gd.clearFound15 = true;
					StartCoroutine(ResetClearFound(15));
					gd.Done16 = true;
					LetterClick();
				}
				break;
				
			// The final step has no following step, so no Done flag is set.
			case 17:		
				if (whichLetter == charArray[15] && ! gd.clearFound16) {
					gd.ClearHint17 = false;
					gd.clearFound16 = true;
					StartCoroutine(ResetClearFound(16));
					LetterClick();
				}
				break;
		}
	} //*** END IT ***

	/// <summary>
	/// x is the clearFound index; after 0.1 s it clears this button's clearDone latch for step x+1.
	/// Latches other buttons set for that step stay set.
	/// </summary>
	IEnumerator ResetClearFound(int x) {

		yield return new WaitForSeconds(0.1f);
		switch(x) {

			case 1:	
				clearDone2 = false;
				break;

			case 2:	
				clearDone3= false;
				break;

			case 3:	
				clearDone4 = false;
				break;

			case 4:	
				clearDone5 = false;
				break;

			case 5:	
				clearDone6 = false;
				break;

			case 6:	
				clearDone7 = false;
				break;

			case 7:	
				clearDone8 = false;
				break;

			case 8:	
				clearDone9 = false;
				break;

			case 9:	
				clearDone10 = false;
				break;

			case 10:	
				clearDone11 = false;
				break;

			case 11:	
				clearDone12 = false;
				break;
		
			case 12:	
				clearDone13 = false;
				break;

			case 13:	
				clearDone14 = false;
				break;

			case 14:	
				clearDone15 = false;
				break;

			case 15:	
				clearDone16 = false;
				break;

			case 16:	
				clearDone17 = false;
				break;
		}

	} // *** END CLEAR FOUND COROTINE ***
} // *** END CLASS BTN ***
