/*
 * Runs one puzzle screen, checking each frame whether the player has picked as many letters as the
 * current picture's answer has, then judging the entry once. Nearly all state lives in the shared
 * GameData singleton: selectedLetters, hitCount, the hint and found flags, coins, stars and
 * achievement counters. Start resets that state for the new puzzle. A correct entry goes,
 * sometimes after an ad delay, to AnswerRight for coins, stars and achievements and to
 * AnswerRightEffect for particles and moving stars, and AnswerRight then saves and loads a scene
 * after three seconds. Picture index 19 first runs ModeComp for a bonus, while a wrong entry or
 * ClearClick goes to AnswerWrong, which hides the placed letters and replays the hint flags
 * through CheckHintUse.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine.Advertisements;

/// <summary>
/// Every public reference below must be assigned in the scene, because Start and the reward methods
/// use them directly without null checks.
/// </summary>
public class GameUpdate : MonoBehaviour {
	
	/// <summary>
	/// Cached from GameData.Instance in Start; every read and write of game progress in this class
	/// goes through it, so other components see the changes made here.
	/// </summary>
	private GameData gd;

	/// <summary>
	/// Found by the name AnswerPanel in Start, so the scene needs an object of that name with an
	/// Animation component; its shake clip plays on a wrong answer.
	/// </summary>
	private GameObject AnswerPanelGO;
	private Animation AnswerPanelShake;

	//which puzzle pic is this?
	private int whichPic;

	//char array for selected letters
	public char[] selLetterArray;

	//string for selected letters
	public string selLetterString;

	//Answer Letter GOs 
	public GameObject LetterAnsObj1;
	/// <summary>
	/// These sixteen answer slots, with LetterAnsObj1 above, are only moved in AnswerWrong;
	/// BackSpace instead finds a single slot by the name AnswerLetter plus the current letter
	/// count.
	/// </summary>
	public GameObject LetterAnsObj2;
	public GameObject LetterAnsObj3;
	public GameObject LetterAnsObj4;
	public GameObject LetterAnsObj5;
	public GameObject LetterAnsObj6;
	public GameObject LetterAnsObj7;
	public GameObject LetterAnsObj8;
	public GameObject LetterAnsObj9;
	public GameObject LetterAnsObj10;
	public GameObject LetterAnsObj11;
	public GameObject LetterAnsObj12;
	public GameObject LetterAnsObj13;
	public GameObject LetterAnsObj14;
	public GameObject LetterAnsObj15;
	public GameObject LetterAnsObj16;

	//go variable for SelLetterPanel, needed for resetting the position after a orientation change
	public GameObject SelLetterPanelObj;

	//selected letter image components
	public Image[] SelLetImages;

	//selected letter ui buttons
	public Button[] SelLetBtns;

	//particle systems
	public ParticleSystem coinPart;
	/// <summary>
	/// Mode 0, 1 and 2 light the bronze, silver and gold systems respectively in AnswerRightEffect;
	/// Start switches off emission on all of them.
	/// </summary>
	public ParticleSystem bronzeStarPart;
	public ParticleSystem silverStarPart;
	public ParticleSystem goldStarPart;

	//second star particles
	public ParticleSystem bronzeStarPart1;
	/// <summary>
	/// Emitters for the second star, lit in the same mode branches as the first-star systems above.
	/// </summary>
	public ParticleSystem silverStarPart1;
	public ParticleSystem goldStarPart1;

	//mode complete coin particle
	public ParticleSystem ModeCompCoinPart;

	//moving transforms
	public Transform movingCoin;
	/// <summary>
	/// All of these start at (-1000, -1000, 10) from Start and are slid across the panel by
	/// MoveStar, MoveStar2 and MoveCoin.
	/// </summary>
	public Transform movingBronze;
	public Transform movingSilver;
	public Transform movingGold;
	
	//second star transforms
	public Transform movingBronze1;
	public Transform movingSilver1;
	public Transform movingGold1;
	
	//mode complete coin moving pos
	public Transform ModeCoinTrans;

	//moving star trans
	private Transform movingStar;
	/// <summary>
	/// movingStar and movingStar1 hold whichever bronze, silver or gold transform AnswerRightEffect
	/// picked; MoveStar and MoveStar2 read these fields on every frame.
	/// </summary>
	private Transform movingStar1;

	//temporary ad
	public Transform tempAd;

	//mode complete coin moving pos
	public Transform ModeCompTrans;

	//SelectLetterBTN script in 
	private SelectLetterBTN SLB;

	//backspace button
	public GameObject backSpaceBtn;

	//stars props
	public Image starReward1;
	/// <summary>
	/// Both star images get the bronze, silver or gold sprite for the current mode in
	/// AnswerRightEffect before their animations play.
	/// </summary>
	public Image starReward2;
	/// <summary>
	/// Found by the names StarReward1 and StarReward2 in Start, only to reach their Animation
	/// components for WaitToPlay.
	/// </summary>
	private GameObject star1GO;
	private GameObject star2GO;
	private Animation starReward1Anim;
	private Animation starReward2Anim;

	//silver mode choice
	public GameObject SilverPicBtn1;
	/// <summary>
	/// Hidden in AnswerRightEffect for mode 1 only; nothing in this class turns them back on.
	/// </summary>
	public GameObject SilverPicBtn2;
	public GameObject SilverPicBtn3;
	public GameObject SilverPicBtn4;


	/// <summary>
	/// Unity runs Start before the first Update, so gd and whichPic are set before Update reads
	/// them; this also resets all per-puzzle flags in GameData.
	/// </summary>
	void Start(){ 

		gd = GameData.Instance;

		AnswerPanelGO = GameObject.Find("AnswerPanel");
		AnswerPanelShake = AnswerPanelGO.GetComponent<Animation>();

		star1GO = GameObject.Find("StarReward1");
		starReward1Anim = star1GO.GetComponent<Animation>();
		star2GO = GameObject.Find("StarReward2");
		starReward2Anim = star2GO.GetComponent<Animation>();

		// whichPic indexes both LevelAnswers and LevelDone; GameData derives it from the current
		// LevelDone flags.
		whichPic = gd.WhichPic(gd.LevelDone);

		//stop all particles systems
		var col = coinPart.emission;
		var col2 = bronzeStarPart.emission;
		var col3 = silverStarPart.emission;
		var col4 = goldStarPart.emission;
		var col5 = ModeCompCoinPart.emission;
		col.enabled = false;
		col2.enabled = false;
		col3.enabled = false;
		col4.enabled = false;
		col5.enabled = false;

		//stop all second star particle systems
		var colE = bronzeStarPart1.emission;
		var colF = silverStarPart1.emission;
		var colG = goldStarPart1.emission;
		colE.enabled = false;
		colF.enabled = false;
		colG.enabled = false;

		//particles system - set off-screen
		Vector3 newLoc = ((Vector3.zero));
		// (-1000, -1000, 10) is the off-screen parking spot this class reuses everywhere to hide
		// objects.
		newLoc.x = -1000.00f;
		newLoc.y = -1000.00f;
		newLoc.z = 10.00f;
		movingCoin.transform.localPosition = newLoc;
		movingBronze.transform.localPosition = newLoc;
		movingSilver.transform.localPosition = newLoc;
		movingGold.transform.localPosition = newLoc;
		movingBronze1.transform.localPosition = newLoc;
		movingSilver1.transform.localPosition = newLoc;
		movingGold1.transform.localPosition = newLoc;
		ModeCoinTrans.transform.localPosition = newLoc;

		//set star position off-screen
		starReward1.transform.localPosition = newLoc;
		starReward2.transform.localPosition = newLoc;

		//clear selected letter for level and btn handling

		gd.selectedLetters = string.Empty;
		gd.hintUsed1 = false;
		gd.hintUsed2 = false;
		gd.hintUsed3 = false;
		gd.hintUsed4 = false;
		gd.hintUsed5 = false;
		gd.hintUsed6 = false;
		gd.hintUsed7 = false;
		gd.hintUsed8 = false;
		gd.hintUsed9 = false;
		gd.hintUsed10 = false;
		gd.hintUsed11 = false;
		gd.hintUsed12 = false;
		gd.hintUsed13 = false;
		gd.hintUsed14 = false;
		gd.hintUsed15 = false;
		gd.hintUsed16 = false;
		gd.hintUsed17 = false;
		gd.letterFound1 = false;
		gd.letterFound2 = false;
		gd.letterFound3 = false;
		gd.letterFound4 = false;
		gd.letterFound5 = false;
		gd.letterFound6 = false;
		gd.letterFound7 = false;
		gd.letterFound8 = false;
		gd.letterFound9 = false;
		gd.letterFound10 = false;
		gd.letterFound11 = false;
		gd.letterFound12 = false;
		gd.letterFound13 = false;
		gd.letterFound14 = false;
		gd.letterFound15 = false;
		gd.letterFound16 = false;

		gd.ClearHint1 = false;
		gd.ClearHint2 = false;
		gd.ClearHint3 = false;
		gd.ClearHint4 = false;
		gd.ClearHint5 = false;
		gd.ClearHint6 = false;
		gd.ClearHint7 = false;
		gd.ClearHint8 = false;
		gd.ClearHint9 = false;
		gd.ClearHint10 = false;
		gd.ClearHint11 = false;
		gd.ClearHint12 = false;
		gd.ClearHint13 = false;
		gd.ClearHint14 = false;
		gd.ClearHint15 = false;
		gd.ClearHint16 = false;
		gd.ClearHint17 = false;

		gd.clearFound1 = false;
		gd.clearFound2 = false;
		gd.clearFound3 = false;
		gd.clearFound4 = false;
		gd.clearFound5 = false;
		gd.clearFound6 = false;
		gd.clearFound7 = false;
		gd.clearFound8 = false;
		gd.clearFound9 = false;
		gd.clearFound10 = false;
		gd.clearFound11 = false;
		gd.clearFound12 = false;
		gd.clearFound13 = false;
		gd.clearFound14 = false;
		gd.clearFound15 = false;
		gd.clearFound16 = false;

		// hitCount counts the letters currently placed; with canBackSpace false, BackSpace only
		// plays the error sound until other code enables it.
		gd.hitCount = 0;
		gd.canBackSpace = false;
		backSpaceBtn.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Does nothing until the entry reaches the answer's length; answerChecked makes each
	/// full-length entry be judged once rather than on every frame.
	/// </summary>
	void Update(){

		// Once hint 1 is used, the backspace button stays hidden for the rest of the puzzle, since
		// only Start shows it.
		if(gd.hintUsed1)
		{
			backSpaceBtn.gameObject.SetActive(false);
		}

		//answer is not correct, continue as normal while selecting, animate is not playing
		if((gd.LevelAnswers[whichPic].Length > gd.selectedLetters.Length) && gd.SelAnsIsMov == true)
		{
			gd.answerChecked = false; 
			return;
		}

		// answerChecked is set true in both outcomes below, so the same full entry is not judged
		// again on the next frame.
		if((gd.LevelAnswers[whichPic].Length == gd.selectedLetters.Length) && (gd.answerChecked == false)){

			//get the selected letters for comparison
			selLetterArray = gd.selectedLetters.ToCharArray();

			//reverse them
			System.Array.Reverse(selLetterArray);

			// selectedLetters holds the newest letter first, since BackSpace drops index 0, so the
			// reversal above restores picking order: picks C, A, T stored as "TAC" become "CAT".
			// The string is built by appending, so it must be empty here; both branches below
			// clear it.
			for(int i = 0; i < selLetterArray.Length; i++){

				// Only the stored answer is upper-cased, so a match needs the picked letters to be
				// upper case already.
				selLetterString = selLetterString + selLetterArray[i];

			}

			//match - answer is correct
			if(gd.LevelAnswers[whichPic].ToUpper() == selLetterString){				

				//reset answerChecked
				gd.answerChecked = true;

				//congrats you found the answer!!!!
				gd.LevelDone[whichPic] = true;

				//clear the selected letters arrays
				System.Array.Clear(selLetterArray,0,selLetterArray.Length);
				// Clearing here keeps the next check from appending onto this attempt.
				selLetterString = string.Empty;

				//Handle AD Popup!!!!
				if(gd.purchaseMade == false)
					if(whichPic == 3 || whichPic == 8 || whichPic == 13 || whichPic == 18){

						//if unity has a vid ready, then play it
						if (Advertisement.IsReady()) {
							// Show is only called when IsReady reports a video ready; the reward
							// follows through WaitforAd either way.
							Advertisement.Show ();
						}
						
						//start routine
						StartCoroutine(WaitforAd());
						// Returning skips the reward calls below, which WaitforAd makes instead;
						// pictures 3, 8, 13 and 18 never reach ModeComp, which is only for 19.
						return;
					}

				//last level completes the mode
				if (whichPic == 19) {
					// ModeComp pays its bonus and then calls AnswerRight and AnswerRightEffect
					// itself, so the last picture gets both rewards.
					ModeComp ();
				} else {
					AnswerRight ();
					AnswerRightEffect ();
				}
			}
			//not a match - answer is incorrect						
			else if(gd.LevelAnswers[whichPic].ToUpper() != selLetterString){																

				//reset answerChecked
				gd.answerChecked = true;

				//play wrong answer animation
				AnswerPanelShake.GetComponent<Animation>().Play("AnswerWrongShake");
				// Shake and error sound play only on this path, not when AnswerWrong is reached
				// from ClearClick.
				GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);

				//force new answer
				AnswerWrong();

				//clear the selected letters arrays
				System.Array.Clear(selLetterArray,0,selLetterArray.Length);
				selLetterString = string.Empty;
			}
		}		  
	}

	/// <summary>
	/// Gives a half-second pause after the ad call before the usual reward runs.
	/// </summary>
	IEnumerator WaitforAd(){
		yield return new WaitForSeconds(0.5f);
		AnswerRight();
		AnswerRightEffect();
	}

	/// <summary>
	/// Relies on hitCount equalling selectedLetters.Length and being at least 1 whenever
	/// canBackSpace is true. Example: picks A, B, C give "CBA" with hitCount 3. Reversed to "ABC",
	/// index 2 gives 'C', AnswerLetter3 is moved off-screen, Remove(0,1) leaves "BA", and hitCount
	/// drops to 2.
	/// </summary>
	public void BackSpace(){

		if(gd.canBackSpace == true){

			//btn click sound
			GetComponent<AudioSource>().PlayOneShot(gd.sfxBtnClick, gd.audioVolume);

			//array of selected letters
			char[] selectedArray = gd.selectedLetters.ToCharArray();

			//reverse them
			System.Array.Reverse(selectedArray);

			//get the last letter removed to put back in the buttons
			char letterBack = selectedArray[gd.hitCount - 1];

			//unTouchable answer
			GameObject answerLetterGO = GameObject.Find("AnswerLetter" + gd.hitCount);
			// Slots are found by name, so slot n must be named AnswerLetter followed by n and
			// holds the nth picked letter.
			Vector3 newLoc = ((Vector3.zero));
			newLoc.x = -1000.00f;
			newLoc.y = -1000.00f;
			newLoc.z = 10.00f;
			answerLetterGO.transform.localPosition = newLoc;

			//call the SelLet script to put letter back in buttons
			gd.backSpaceLetter = letterBack;
			// The letter is handed back through GameData fields instead of a direct call;
			// backSpaceHit is only ever set true in this class.
			gd.backSpaceHit = true;			
		
			//remove the last selected letter from the string
			gd.selectedLetters = gd.selectedLetters.Remove(0,1);

			//one less letter selected
			gd.hitCount--;

			//disable backspace, try and counter another backspace hit
			if(gd.hitCount == 0)
				gd.canBackSpace = false;
		}
		else{
			// Pressing backspace with nothing removable only plays the error sound and changes no
			// state.
			GetComponent<AudioSource>().PlayOneShot(gd.sfxError, gd.audioVolume);
		}
    }//end - backspace click
	

	/////////////////////////
	// ANSWER RIGHT     ////
	/// //////////////////
	public void AnswerRight(){

		//answer right sound
		GetComponent<AudioSource>().PlayOneShot(gd.sfxCoin, gd.audioVolume);
		
		//handle giving coins to player!
		
		//chaos mode
		if(gd.GameMode == 0){
			
			//add coins
			gd.ChaosCoinAmount ++;

			//gAchById 1,2,25,26,34,35
			gd.achievValue[0]++;
			// Each achievValue entry is bumped and the matching googleAchievString is reported by
			// the same amount, keeping the local counter and IncrementAchiev in step. Mode 0
			// always pays one coin, unlike modes 1 and 2, which pay coinsPossible.
			gd.IncrementAchiev(gd.googleAchievString[0], 1);
			gd.achievValue[1]++;
			gd.IncrementAchiev(gd.googleAchievString[1], 1);
			gd.achievValue[2]++;
			gd.IncrementAchiev(gd.googleAchievString[2], 1);
			gd.achievValue[24]++;
			gd.IncrementAchiev(gd.googleAchievString[24], 1);
			gd.achievValue[25]++;
			gd.IncrementAchiev(gd.googleAchievString[25], 1);
			gd.achievValue[26]++;
			gd.IncrementAchiev(gd.googleAchievString[26], 1);
			gd.achievValue[33]++;
			gd.IncrementAchiev(gd.googleAchievString[33], 1);
			gd.achievValue[34]++;
			gd.IncrementAchiev(gd.googleAchievString[34], 1);

			// A mode 0 star is counted only when LevelSelected is a multiple of 3 from 0 to 57,
			// into index LevelSelected / 3; for example 27 goes to bronzeStarAmount[9]. Any other
			// value adds no star.
			if(gd.LevelSelected == 0){
				gd.bronzeStarAmount[0]++;
			}
			else if(gd.LevelSelected == 3){
				gd.bronzeStarAmount[1]++;
			}
			else if(gd.LevelSelected == 6){
				gd.bronzeStarAmount[2]++;
			}
			else if(gd.LevelSelected == 9){
				gd.bronzeStarAmount[3]++;
			}
			else if(gd.LevelSelected == 12){
				gd.bronzeStarAmount[4]++;
			}
			else if(gd.LevelSelected == 15){
				gd.bronzeStarAmount[5]++;
			}
			else if(gd.LevelSelected == 18){
				gd.bronzeStarAmount[6]++;
			}
			else if(gd.LevelSelected == 21){
				gd.bronzeStarAmount[7]++;
			}
			else if(gd.LevelSelected == 24){
				gd.bronzeStarAmount[8]++;
			}
			else if(gd.LevelSelected == 27){
				gd.bronzeStarAmount[9]++;
			}
			else if(gd.LevelSelected == 30){
				gd.bronzeStarAmount[10]++;
			}
			else if(gd.LevelSelected == 33){
				gd.bronzeStarAmount[11]++;
			}
			else if(gd.LevelSelected == 36){
				gd.bronzeStarAmount[12]++;
			}
			else if(gd.LevelSelected == 39){
				gd.bronzeStarAmount[13]++;
			}
			else if(gd.LevelSelected == 42){
				gd.bronzeStarAmount[14]++;
			}
			else if(gd.LevelSelected == 45){
				gd.bronzeStarAmount[15]++;
			}
			else if(gd.LevelSelected == 48){
				gd.bronzeStarAmount[16]++;
			}
			else if(gd.LevelSelected == 51){
				gd.bronzeStarAmount[17]++;
			}
			else if(gd.LevelSelected == 54){
				gd.bronzeStarAmount[18]++;
			}
			else if(gd.LevelSelected == 57){
				gd.bronzeStarAmount[19]++;
			}			
		}//end STEP mode
		
		//trick mode
		else if(gd.GameMode == 1){
			
			//add coins
			gd.ChaosCoinAmount += gd.coinsPossible;

			//gAchById 1,2,3,4,27,28,29,33,34
			gd.achievValue[0]+= gd.coinsPossible;
			// Counters 0 to 2 grow by the coins paid; the mode-specific ones below grow by one per
			// solved puzzle.
			gd.IncrementAchiev(gd.googleAchievString[0], gd.coinsPossible);
			gd.achievValue[1]+= gd.coinsPossible;
			gd.IncrementAchiev(gd.googleAchievString[1], gd.coinsPossible);
			gd.achievValue[2]+= gd.coinsPossible;
			gd.IncrementAchiev(gd.googleAchievString[2], gd.coinsPossible);
			gd.achievValue[27]++;
			gd.IncrementAchiev(gd.googleAchievString[27], 1);
			gd.achievValue[28]++;
			gd.IncrementAchiev(gd.googleAchievString[28], 1);
			gd.achievValue[29]++;
			gd.IncrementAchiev(gd.googleAchievString[29], 1);
			gd.achievValue[33]++;
			gd.IncrementAchiev(gd.googleAchievString[33], 1);
			gd.achievValue[34]++;
			gd.IncrementAchiev(gd.googleAchievString[34], 1);
			// Indexes 3 and 4 are only bumped when at least 2 coins were possible on this puzzle.
			if(gd.coinsPossible >= 2){
				gd.achievValue[3]++;
				gd.IncrementAchiev(gd.googleAchievString[3], 1);
				gd.achievValue[4]++;
				gd.IncrementAchiev(gd.googleAchievString[4], 1);
			}

			// Silver stars count only for LevelSelected 1, 4, up to 58, into index (LevelSelected
			// - 1) / 3; for example 22 goes to silverStarAmount[7].
			if(gd.LevelSelected == 1){
				gd.silverStarAmount[0]++;
			}
			else if(gd.LevelSelected == 4){
				gd.silverStarAmount[1]++;
			}
			else if(gd.LevelSelected == 7){
				gd.silverStarAmount[2]++;
			}
			else if(gd.LevelSelected == 10){
				gd.silverStarAmount[3]++;
			}
			else if(gd.LevelSelected == 13){
				gd.silverStarAmount[4]++;
			}
			else if(gd.LevelSelected == 16){
				gd.silverStarAmount[5]++;
			}
			else if(gd.LevelSelected == 19){
				gd.silverStarAmount[6]++;
			}
			else if(gd.LevelSelected == 22){
				gd.silverStarAmount[7]++;
			}
			else if(gd.LevelSelected == 25){
				gd.silverStarAmount[8]++;
			}
			else if(gd.LevelSelected == 28){
				gd.silverStarAmount[9]++;
			}
			else if(gd.LevelSelected == 31){
				gd.silverStarAmount[10]++;
			}
			else if(gd.LevelSelected == 34){
				gd.silverStarAmount[11]++;
			}
			else if(gd.LevelSelected == 37){
				gd.silverStarAmount[12]++;
			}
			else if(gd.LevelSelected == 40){
				gd.silverStarAmount[13]++;
			}
			else if(gd.LevelSelected == 43){
				gd.silverStarAmount[14]++;
			}
			else if(gd.LevelSelected == 46){
				gd.silverStarAmount[15]++;
			}
			else if(gd.LevelSelected == 49){
				gd.silverStarAmount[16]++;
			}
			else if(gd.LevelSelected == 52){
				gd.silverStarAmount[17]++;
			}
			else if(gd.LevelSelected == 55){
				gd.silverStarAmount[18]++;
			}
			else if(gd.LevelSelected == 58){
				gd.silverStarAmount[19]++;
			}			
		}//end TRICK mode
				
		//brains mode
		else if(gd.GameMode == 2){	
			
			//add coins
			gd.ChaosCoinAmount += gd.coinsPossible;
			
			//gAchById 1,2,30,31,32,33,34
			gd.achievValue[0]+= gd.coinsPossible;
			gd.IncrementAchiev(gd.googleAchievString[0], gd.coinsPossible);
			gd.achievValue[1]+= gd.coinsPossible;
			gd.IncrementAchiev(gd.googleAchievString[1], gd.coinsPossible);
			gd.achievValue[2]+= gd.coinsPossible;
			gd.IncrementAchiev(gd.googleAchievString[2], gd.coinsPossible);
			gd.achievValue[30]++;
			gd.IncrementAchiev(gd.googleAchievString[30], 1);
			gd.achievValue[31]++;
			gd.IncrementAchiev(gd.googleAchievString[31], 1);
			gd.achievValue[32]++;
			gd.IncrementAchiev(gd.googleAchievString[32], 1);
			gd.achievValue[33]++;
			gd.IncrementAchiev(gd.googleAchievString[33], 1);
			gd.achievValue[34]++;
			gd.IncrementAchiev(gd.googleAchievString[34], 1);
			// Index 5 is only bumped when at least 8 coins were possible.
			if(gd.coinsPossible >= 8){
				gd.achievValue[5]++;
				gd.IncrementAchiev(gd.googleAchievString[5], 1);
			}

			// Gold stars count only for LevelSelected 2, 5, up to 59, into index (LevelSelected -
			// 2) / 3; for example 47 goes to goldStarAmount[15].
			if(gd.LevelSelected == 2){
				gd.goldStarAmount[0]++;
			}
			else if(gd.LevelSelected == 5){
				gd.goldStarAmount[1]++;
			}
			else if(gd.LevelSelected == 8){
				gd.goldStarAmount[2]++;
			}
			else if(gd.LevelSelected == 11){
				gd.goldStarAmount[3]++;
			}
			else if(gd.LevelSelected == 14){
				gd.goldStarAmount[4]++;
			}
			else if(gd.LevelSelected == 17){
				gd.goldStarAmount[5]++;
			}
			else if(gd.LevelSelected == 20){
				gd.goldStarAmount[6]++;
			}
			else if(gd.LevelSelected == 23){
				gd.goldStarAmount[7]++;
			}
			else if(gd.LevelSelected == 26){
				gd.goldStarAmount[8]++;
			}
			else if(gd.LevelSelected == 29){
				gd.goldStarAmount[9]++;
			}
			else if(gd.LevelSelected == 32){
				gd.goldStarAmount[10]++;
			}
			else if(gd.LevelSelected == 35){
				gd.goldStarAmount[11]++;
			}
			else if(gd.LevelSelected == 38){
				gd.goldStarAmount[12]++;
			}
			else if(gd.LevelSelected == 41){
				gd.goldStarAmount[13]++;
			}
			else if(gd.LevelSelected == 44){
				gd.goldStarAmount[14]++;
			}
			else if(gd.LevelSelected == 47){
				gd.goldStarAmount[15]++;
			}
			else if(gd.LevelSelected == 50){
				gd.goldStarAmount[16]++;
			}
			else if(gd.LevelSelected == 53){
				gd.goldStarAmount[17]++;
			}
			else if(gd.LevelSelected == 56){
				gd.goldStarAmount[18]++;
			}
			else if(gd.LevelSelected == 59){
				// A GameMode outside 0 to 2 skips all three blocks, so no coins, stars or
				// achievements are given, but the save and reload below still start.
				gd.goldStarAmount[19]++;
			}			
		}//end BRAINS mode	
		
		//STEP, TRICKS, BRAINS all share the same code for wait then reload
		StartCoroutine(waitToReload());
		
	}//end ANSWER RIGHT - wait and reload of scenes

	//force new answer, move the previous one off-screen
	public void ClearClick(){
		// Same reset as a wrong guess, but without the shake and error sound that only Update
		// plays.
		AnswerWrong();
	}

	/// <summary>
	/// Hides tempAd and grants the normal reward; it touches no LevelDone or answer flags itself.
	/// </summary>
	public void PopUPClick(){

		//move the post ad GO off-screen
		Vector3 newLoc = ((Vector3.zero));
		newLoc.x = -1000.00f;
		newLoc.y = -1000.00f;
		newLoc.z = 10.00f;
		tempAd.transform.localPosition = newLoc;
		
		AnswerRight ();
		AnswerRightEffect ();
	}

	/// <summary>
	/// Called from Update for picture 19 after LevelDone[19] is already true, so the waitToReload
	/// that AnswerRight starts will go to the main menu. In each mode, the first of three
	/// achievements goes through NonIncrementAchiev with an argument equal to its index (6, 9 or
	/// 12), and the other two go through IncrementAchiev by 1.
	/// </summary>
	public void ModeComp(){

		//add gAch for earning a max cat
		if(gd.GameMode == 0){
			gd.achievValue[6]++;
			gd.NonIncrementAchiev(gd.googleAchievString[6], 6);
			gd.achievValue[7]++;
			gd.IncrementAchiev(gd.googleAchievString[7], 1);
			gd.achievValue[8]++;
			gd.IncrementAchiev(gd.googleAchievString[8], 1);
		}
		else if(gd.GameMode == 1){
			gd.achievValue[9]++;
			gd.NonIncrementAchiev(gd.googleAchievString[9], 9);
			gd.achievValue[10]++;
			gd.IncrementAchiev(gd.googleAchievString[10], 1);
			gd.achievValue[11]++;
			gd.IncrementAchiev(gd.googleAchievString[11], 1);
		}
		else if(gd.GameMode == 2){
			gd.achievValue[12]++;
			gd.NonIncrementAchiev(gd.googleAchievString[12], 12);
			gd.achievValue[13]++;
			gd.IncrementAchiev(gd.googleAchievString[13], 1);
			gd.achievValue[14]++;
			gd.IncrementAchiev(gd.googleAchievString[14], 1);
		}

		//give 20
		gd.ChaosCoinAmount += 20;
		// The 20-coin bonus is also added to counters 0 to 2, on top of what AnswerRight adds for
		// the puzzle itself.
		gd.achievValue[0]+= 20;
		gd.IncrementAchiev(gd.googleAchievString[0], 20);
		gd.achievValue[1]+= 20;
		gd.IncrementAchiev(gd.googleAchievString[1], 20);
		gd.achievValue[2]+= 20;
		gd.IncrementAchiev(gd.googleAchievString[2], 20);

		gd.IsCatComp();

		//allocate position for modecomp particle
		Vector3 newLoc2 = ((Vector3.zero));
		// Setting every axis to zero leaves this equal to Vector3.zero, centring ModeCompTrans.
		newLoc2.x = 0.00f;
		newLoc2.y = 0.00f;
		newLoc2.z = 0.00f;

		//turn on the mode comp particle
		var col = ModeCompCoinPart.emission; 
		col.enabled = true;

		///move the GO transform in
		ModeCompTrans.transform.localPosition = newLoc2;

		Vector3 newLoc3 = ((Vector3.zero));
		newLoc3.x = 0.00f;
		newLoc3.y = -30.00f;
		newLoc3.z = 10.00f;
		// ModeCoinTrans sits at (0, -30, 10), below centre, while its coin particle emits.
		ModeCoinTrans.transform.localPosition = newLoc3;

		// AnswerRight runs after LevelDone[19] and the bonus are set, so the SaveLevelDone it
		// triggers sees the finished mode.
		AnswerRight();
		AnswerRightEffect();
		
	}//end MODE COMP method

	/// <summary>
	/// Can be pressed while waitToReload is still waiting. SceneManager.LoadScene takes effect on
	/// the next frame, so the whichScene assignment after it still runs in this call.
	/// </summary>
	public void ModeCompClick(){

		//move this GO off
		Vector3 newLoc = ((Vector3.zero));
		newLoc.x = -1000.00f;
		newLoc.y = -1000.00f;
		newLoc.z = 10.00f;
		ModeCompTrans.transform.localPosition = newLoc;
		
		//save it 
		SaveLevelDone();
		
		//RESET THE HITCOUNT,nEXT mode starts fresh
		gd.hitCount = 0;
		
		//open the new levelSelect screen
		SceneManager.LoadScene("GameScene");
		gd.whichScene = 2;
		
	}//end MODECOMP click


	/// <summary>
	/// Hides all sixteen slots at once, not only the used ones, and empties selectedLetters and
	/// hitCount so the next entry starts at slot 1. CheckHintUse then replays the hint flags.
	/// </summary>
	public void AnswerWrong(){
		
		//flag the wrong answer
		gd.AnsWrong = true;
		
		//reset their hitcount to 0
		gd.hitCount = 0;
		
		//disable backspace, lol
		gd.canBackSpace = false;
		
		//answers to off-screen
		Vector3 newLoc = ((Vector3.zero));
		// Any slot left on screen would show a stale letter beside the new entry.
		newLoc.x = -1000.00f;
		newLoc.y = -1000.00f;
		newLoc.z = 10.00f;
		LetterAnsObj1.transform.localPosition = newLoc;
		LetterAnsObj2.transform.localPosition = newLoc;
		LetterAnsObj3.transform.localPosition = newLoc;
		LetterAnsObj4.transform.localPosition = newLoc;
		LetterAnsObj5.transform.localPosition = newLoc;
		LetterAnsObj6.transform.localPosition = newLoc;
		LetterAnsObj7.transform.localPosition = newLoc;
		LetterAnsObj8.transform.localPosition = newLoc;
		LetterAnsObj9.transform.localPosition = newLoc;
		LetterAnsObj10.transform.localPosition = newLoc;
		LetterAnsObj11.transform.localPosition = newLoc;
		LetterAnsObj12.transform.localPosition = newLoc;
		LetterAnsObj13.transform.localPosition = newLoc;
		LetterAnsObj14.transform.localPosition = newLoc;
		LetterAnsObj15.transform.localPosition = newLoc; 
		LetterAnsObj16.transform.localPosition = newLoc; 
		
		//clear the selected letters
		gd.selectedLetters = string.Empty;			
		
		//make them play the selected letters anims then force new answer made
		StartCoroutine(CheckHintUse());
	}


	/// <summary>
	/// Drops every ClearHint, clearFound and listed Done flag to false, waits, then sets ClearHint
	/// n true again for each used hint n. Code watching these flags sees them false for that pause.
	/// The hintUsed flags themselves are left untouched.
	/// </summary>
	IEnumerator CheckHintUse(){
		
		//clear out all existing hint pics
		gd.ClearHint1 = false;
		gd.ClearHint2 = false;
		gd.ClearHint3 = false;
		gd.ClearHint4 = false;
		gd.ClearHint5 = false;
		gd.ClearHint6 = false;
		gd.ClearHint7 = false;
		gd.ClearHint8 = false;
		gd.ClearHint9 = false;
		gd.ClearHint10 = false;
		gd.ClearHint11 = false;
		gd.ClearHint12 = false;
		gd.ClearHint13 = false;
		gd.ClearHint14 = false;
		gd.ClearHint15 = false;
		gd.ClearHint16 = false;
		gd.ClearHint17 = false;
		
		//clear out all existing found pics
		gd.clearFound1 = false;
		gd.clearFound2 = false;
		gd.clearFound3 = false;
		gd.clearFound4 = false;
		gd.clearFound5 = false;
		gd.clearFound6 = false;
		gd.clearFound7 = false;		
		gd.clearFound8 = false;
		gd.clearFound9 = false;
		gd.clearFound10 = false;
		gd.clearFound11 = false;
		gd.clearFound12 = false;
		gd.clearFound13 = false;
		gd.clearFound14 = false;
		gd.clearFound15 = false;
		gd.clearFound16 = false;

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

		// The 0.1 s pause separates the reset from the restore; without it, both would land in the
		// same frame.
		yield return new WaitForSeconds(0.1f);

		//reset them depending on their bool values
		if(gd.hintUsed1){
			gd.ClearHint1 = true;
		}
		if(gd.hintUsed2){
			gd.ClearHint2 = true;
		}
		if(gd.hintUsed3){
			gd.ClearHint3 = true;
		}
		if(gd.hintUsed4){
			gd.ClearHint4 = true;
		}
		if(gd.hintUsed5){
			gd.ClearHint5 = true;
		}
		if(gd.hintUsed6){
			gd.ClearHint6 = true;
		}
		if(gd.hintUsed7){
			gd.ClearHint7 = true;
		}
		if(gd.hintUsed8){
			gd.ClearHint8 = true;
		}
		if(gd.hintUsed9){
			gd.ClearHint9 = true;
		}
		if(gd.hintUsed10){
			gd.ClearHint10 = true;
		}
		if(gd.hintUsed11){
			gd.ClearHint11 = true;
		}
		if(gd.hintUsed12){
			gd.ClearHint12 = true;
		}
		if(gd.hintUsed13){
			gd.ClearHint13 = true;
		}
		if(gd.hintUsed14){
			gd.ClearHint14 = true;
		}
		if(gd.hintUsed15){
			gd.ClearHint15 = true;
		}
		if(gd.hintUsed16){
			gd.ClearHint16 = true;
		}
		if(gd.hintUsed17){
			gd.ClearHint17 = true;
		}
	}//end - wait



	//WAIT TO RELOAD RETURN CO-ROUTINE
	IEnumerator waitToReload(){
		
		//save the puzzle set
		SaveLevelDone();
		
		// SaveLevelDone has already run above, so progress is stored as soon as the answer is
		// accepted, not three seconds later.
		yield return new WaitForSeconds(3.00f);
		
		//RESET THE HITCOUNT,nEXT puzzle starts fresh
		gd.hitCount = 0;
		
		//if the last puzzle is not done, back to levelselect
		if(gd.LevelDone[19] == false)
		{
			//open the new levelSelect screen
			SceneManager.LoadScene("GameScene");
			// LevelDone[19] marks the last picture: while it is false the player returns to
			// GameScene with whichScene 2, and once it is true to MainMenuScene with whichScene 1.
			gd.whichScene = 2;
		}			
		else if(gd.LevelDone[19] == true) //last puzzle done, return to mainmenu
		{
			SceneManager.LoadScene("MainMenuScene");
			gd.whichScene = 1;
		}
	}


	//Save Level Done
	public void SaveLevelDone(){
		// Copies the 20 LevelDone flags into LevelDone0, LevelDone1 or LevelDone2, chosen by
		// LevelSelected. Any other LevelSelected value copies nothing, but gd.Save still runs.
		switch(gd.LevelSelected){
			
			//Step Mode
		case 0:
			for (int i = 0; i < 20; i++) { gd.LevelDone0[i] = gd.LevelDone[i];}
			break;
			
			//Trick Mode
		case 1:
			for (int i = 0; i < 20; i++) { gd.LevelDone1[i] = gd.LevelDone[i];}
			break;
			
			//Brains Mode
		case 2:
			for (int i = 0; i < 20; i++) { gd.LevelDone2[i] = gd.LevelDone[i];}
			break;
		}
		
		//needed to save the arrays
		gd.Save();
	}

	
	//ANSWER RIGHT EFFECTS on GUI
	public void AnswerRightEffect(){

		/// ///////////////////////////////////
		//turn on coin particle effect

		var col = coinPart.emission; 

		// The coin effect is switched on whatever the mode; only the star colour depends on
		// GameMode.
		col.enabled = true;

		//turn particle systems on based on game mode
		var col2 = bronzeStarPart.emission; 
		var col3 = silverStarPart.emission;
		var col4 = goldStarPart.emission;

		//second star particle systems
		var colB = bronzeStarPart1.emission; 
		var colF = silverStarPart1.emission;
		var colG = goldStarPart1.emission;

		// GameMode picks the colour: 0 bronze, 1 silver, 2 gold. It must be one of these,
		// otherwise movingStar and movingStar1 keep their earlier value (unset on the first call)
		// and the moves below use them.
		if(gd.GameMode == 0){
			col2.enabled = true;
			movingStar = movingBronze.transform;

			//bronze
			colB.enabled = true;
			movingStar1 = movingBronze1.transform;

			starReward1.sprite = gd.bronzeStarImage;
			starReward2.sprite = gd.bronzeStarImage;
			StartCoroutine(WaitToPlay());
		}
		else if(gd.GameMode == 1){
			col3.enabled = true;
			movingStar = movingSilver.transform;

			//silver
			colF.enabled = true;
			movingStar1 = movingSilver1.transform;

			starReward1.sprite = gd.silverStarImage;
			starReward2.sprite = gd.silverStarImage;

			//deactivate the locked silver modes, so a different pic always pops up
			SilverPicBtn1.SetActive(false);
			SilverPicBtn2.SetActive(false);
			SilverPicBtn3.SetActive(false);
			SilverPicBtn4.SetActive(false);

			StartCoroutine(WaitToPlay());
		}
		else if(gd.GameMode == 2){
			col4.enabled = true;
			movingStar = movingGold.transform;

			//gold
			colG.enabled = true;
			movingStar1 = movingGold1.transform;

			starReward1.sprite = gd.goldStarImage;
			starReward2.sprite = gd.goldStarImage;
			StartCoroutine(WaitToPlay());
		}
		

		//move star into position - star 1
		Vector3 newLoc = Vector3.zero;
		// Star 1 starts at (-31, -8.5, 10) and slides right to (31, -8.5, 10); star 2, lower at y
		// -20.5, slides the opposite way, so the two cross.
		movingStar.transform.localPosition = newLoc;

		newLoc.x = -31.00f;
		newLoc.y = -8.50f;
		newLoc.z = 10.00f;
		Vector3 targetPosition = ((Vector3.zero));
		targetPosition.x = 31.00f;
		targetPosition.y = -8.50f;
		targetPosition.z = 10.00f;
		movingStar.transform.localPosition = newLoc;
		// The first star's move runs as its own coroutine, in parallel with the second star and
		// the coin, each with timeDur 100.
		StartCoroutine(MoveStar(newLoc, targetPosition, 100.00f));

		//star 2
		Vector3 newLoc6 = Vector3.zero;
		movingStar1.transform.localPosition = newLoc6;

		newLoc6.x = 31.00f;
		newLoc6.y = -20.50f;
		newLoc6.z = 10.00f;
		Vector3 targetPosition6 = ((Vector3.zero));
		targetPosition6.x = -31.00f;
		targetPosition6.y = -20.50f;
		targetPosition6.z = 10.00f;
		movingStar1.transform.localPosition = newLoc6;
		StartCoroutine(MoveStar2(newLoc6, targetPosition6, 100.00f));
		/////////////////////


		///move the coin transform in
		movingCoin = movingCoin.transform;
		Vector3 newLoc2 = Vector3.zero;
		movingCoin.transform.localPosition = newLoc2;    
		newLoc2.x = 0.00f;
		newLoc2.y = -8.00f;
		newLoc2.z = 10.00f;    


		//move the coin particle to correct pos
		Vector3 targetPosition2 = ((Vector3.zero));
		// The coin rises from (0, -8, 10) to (-28.5, 45.5, 10); 47.5 - 2 gives the 45.5.
		targetPosition2.x = -28.5f;
		targetPosition2.y = 47.50f - 2.00f;
		targetPosition2.z = 10.00f;
		movingCoin.transform.localPosition = newLoc2;
		StartCoroutine(MoveCoin(newLoc2, targetPosition2, 100.00f));		
	}

	/// <summary>
	/// Started from each mode branch of AnswerRightEffect; after 0.15 s it plays both star clips by
	/// name and the star sound, so the star pop lags the particles slightly.
	/// </summary>
	IEnumerator WaitToPlay(){
		yield return new WaitForSeconds(0.15f);
		starReward1Anim.GetComponent<Animation>().Play("StarReward");
		starReward2Anim.GetComponent<Animation>().Play("StarReward2");
		GetComponent<AudioSource>().PlayOneShot(gd.musicStar, gd.audioVolume);
	}

	/// <summary>
	/// Time.realtimeSinceStartup ignores Time.timeScale. lastTime is read once, so each frame adds
	/// the whole time since the start divided by timeDur, and the step grows every frame. At a
	/// steady 60 fps, frame k adds k / 6000, so t passes 1 after about 110 frames, near 1.8 s.
	/// </summary>
	IEnumerator MoveCoin(Vector3 startPos,Vector3 targetPosition,float timeDur){
		
		float t = 0.0f;
		float lastTime = Time.realtimeSinceStartup;
		while (t < 1.0f)
		{
			movingCoin.transform.localPosition = Vector3.Lerp(startPos, targetPosition ,t);  
			t += (Time.realtimeSinceStartup - lastTime) / timeDur;
			yield return null;
		}
		
		// Snaps exactly onto the target, since the last Lerp inside the loop used a t below 1.
		movingCoin.transform.localPosition = targetPosition;
	}

	/// <summary>
	/// Same timing as MoveCoin, but it moves whatever movingStar holds on each frame, so
	/// reassigning that field mid-move moves a different transform.
	/// </summary>
	IEnumerator MoveStar(Vector3 startPos,Vector3 targetPosition,float timeDur){
		
		float t = 0.0f;
		float lastTime = Time.realtimeSinceStartup;
		while (t < 1.0f)
		{
			movingStar.transform.localPosition = Vector3.Lerp(startPos, targetPosition ,t);  
			t += (Time.realtimeSinceStartup - lastTime) / timeDur;
			yield return null;
		}
		
		movingStar.transform.localPosition = targetPosition;
	}

	/// <summary>
	/// Mirror of MoveStar for the second star, driven by movingStar1 with the same growing time
	/// step.
	/// </summary>
	IEnumerator MoveStar2(Vector3 startPos,Vector3 targetPosition,float timeDur){
		
		float t = 0.0f;
		float lastTime = Time.realtimeSinceStartup;
		while (t < 1.0f)
		{
			movingStar1.transform.localPosition = Vector3.Lerp(startPos, targetPosition ,t);  
			t += (Time.realtimeSinceStartup - lastTime) / timeDur;
			yield return null;
		}
		
		movingStar1.transform.localPosition = targetPosition;
	}
	
}
