/*
 * Fills in and shows the end-of-race results board, driven by static flags that other scripts set.
 * In single player, each raise of writeResults copies nameA, currentType and finishTime into the
 * first row whose time still reads "0:00". If hero is set, it also awards coins, sets
 * socialScore.score and shows either the winner board or the full board with the hero marker. In
 * multiplayer it waits until heroScore and foeScore are both positive, then CalculateResults ranks
 * the two players. Once the board is up, autoNextLevel runs a timer that changes scene when no
 * interstitial is open; playAgain changes scene at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scoreBoard : MonoBehaviour {


	public GameObject raceType;
	public GameObject pos1, pos2, pos3,pos4,pos5,pos6,pos7,pos8;
	public GameObject name1, name2, name3,name4,name5,name6,name7,name8;
	public GameObject current1, current2, current3,current4,current5,current6,current7,current8;
	public GameObject time1, time2, time3,time4,time5,time6,time7,time8;
	public GameObject BG;
	/// <summary>
	/// nameA, currentType and finishTime are written by other scripts before they raise
	/// writeResults, and are copied as they are into the chosen row.
	/// </summary>
	public static string nameA;
	public static string currentType;
	public static string finishTime;
	/// <summary>
	/// Cleared by this script once it has been handled, so each raise in single player writes at
	/// most one row.
	/// </summary>
	public static bool writeResults;
	/// <summary>
	/// Marks the finish being written as the player's own; only then are coins, the social score
	/// and the board handled.
	/// </summary>
	public static bool hero;
	/// <summary>
	/// Guard that lets only the first empty row in the chain of eight checks be written during one
	/// pass; it is reset to false at the end of the pass.
	/// </summary>
	public bool checkedText;
	/// <summary>
	/// Place of the last written row, 1 to 8; it drives the coin divisor, the marker height and the
	/// winner check.
	/// </summary>
	public int currentPos;
	public GameObject heroMark;
	public GameObject records;
	public GameObject recordsSpeed;
	public GameObject raceInfo;
	public int raceLevel;
	public int earnedCoins;
	public AudioClip cashSound;
	public AudioClip bigPrizeSound;
	public static bool reportScoreSocial;
	
	/// <summary>
	/// Seconds counted while autoNextLevel is set; it is zeroed only in Start, so each scene load
	/// restarts the count.
	/// </summary>
	public float timerTimer;
	public bool autoNextLevel;
	public GameObject showInterstitial;
	public static bool interstitialOpen;
	public static bool playAgain;
	public static bool receivedFoeTime;
	public static bool finishTimeMarked;
	public static string finishTimeHero;
	public static bool winnerScore;
	public GameObject winnerBoard;
	
	/// <summary>
	/// Lower score wins. heroScore is an int and foeScore a float, and both are cleared to 0 after
	/// each CalculateResults.
	/// </summary>
	public static int heroScore;
	public static float foeScore;
	public static string foeName;
	
	public static bool switchCam;

	
	// Use this for initialization
	public virtual void Start () {
		
		// Both result panels start hidden and the records panel shown until a race result arrives.
		showInterstitial.SetActive(false);
		winnerBoard.SetActive(false);
		records.SetActive(true);
		timerTimer = 0;
	}
	
	public virtual void FixedUpdate () {
		
		
		//Checking the score places and storing the results
		if(writeResults){
			if(!RaceLogic.multiplayerIsOn){
				print("writing results");
				// The flag is consumed before any row is checked, so if all eight rows already
				// hold times nothing is written and currentPos keeps its previous value.
				writeResults = false;
				
				//Output to guitext form,starting with the first text and ending at the last
				if(time1.GetComponent<GUIText>().text == "0:00"){
					if(!checkedText){
						current1.GetComponent<GUIText>().text = currentType;
						time1.GetComponent<GUIText>().text = finishTime;
						name1.GetComponent<GUIText>().text = nameA;
						checkedText = true;
						currentPos = 1;
						
					}
				}
				if(time2.GetComponent<GUIText>().text == "0:00"){
					if(!checkedText){
						current2.GetComponent<GUIText>().text = currentType;
						time2.GetComponent<GUIText>().text = finishTime;
						name2.GetComponent<GUIText>().text = nameA;
						checkedText = true;
						currentPos = 2;
					}
				}
				if(time3.GetComponent<GUIText>().text == "0:00"){
					if(!checkedText){
						current3.GetComponent<GUIText>().text = currentType;
						time3.GetComponent<GUIText>().text = finishTime;
						name3.GetComponent<GUIText>().text = nameA;
						checkedText = true;
						currentPos = 3;
						
					}
				}
				if(time4.GetComponent<GUIText>().text == "0:00"){
					if(!checkedText){
						current4.GetComponent<GUIText>().text = currentType;
						time4.GetComponent<GUIText>().text = finishTime;
						name4.GetComponent<GUIText>().text = nameA;
						checkedText = true;
						currentPos = 4;
						
					}
				}
				if(time5.GetComponent<GUIText>().text == "0:00"){
					if(!checkedText){
						current5.GetComponent<GUIText>().text = currentType;
						time5.GetComponent<GUIText>().text = finishTime;
						name5.GetComponent<GUIText>().text = nameA;
						checkedText = true;
						currentPos = 5;
						
					}
				}
				if(time6.GetComponent<GUIText>().text == "0:00"){
					if(!checkedText){
						current6.GetComponent<GUIText>().text = currentType;
						time6.GetComponent<GUIText>().text = finishTime;
						name6.GetComponent<GUIText>().text = nameA;
						checkedText = true;
						currentPos = 6;
						
					}
				}
				if(time7.GetComponent<GUIText>().text == "0:00"){
					if(!checkedText){
						current7.GetComponent<GUIText>().text = currentType;
						time7.GetComponent<GUIText>().text = finishTime;
						name7.GetComponent<GUIText>().text = nameA;
						checkedText = true;
						currentPos = 7;
						
					}
				}
				if(time8.GetComponent<GUIText>().text == "0:00"){
					if(!checkedText){
						current8.GetComponent<GUIText>().text = currentType;
						time8.GetComponent<GUIText>().text = finishTime;
						name8.GetComponent<GUIText>().text = nameA;
						checkedText = true;
						currentPos = 8;
						
					}
					
				}
				
				if(hero){
					hero = false;
					RecieveCoins();
					if(Application.platform == RuntimePlatform.Android){
						// Android scales by 1000 and other platforms by 100, truncating: a
						// gameTime of 12.345 gives 12345 on Android and 1234 elsewhere.
						socialScore.score = (int)(RaceLogic.gameTime*1000);
						
					}
					else{
						socialScore.score = (int)(RaceLogic.gameTime*100);
					}
					
					//submit the score
					if(Application.loadedLevelName!="ClassRace50M") reportScoreSocial = true;
					print ("submitting social score");
					print (socialScore.score);
					if(currentPos == 1){
						
						GetComponent<AudioSource>().PlayOneShot(bigPrizeSound, 1);
						winnerScore = true;
						winnerBoard.SetActive(true);
						autoNextLevel = true;
					}
					else{
						// Each place lowers the marker by 0.05 in GUITexture's 0–1 screen space:
						// third place gives 0.84 - 0.15 = 0.69.
						float moveToFinish = 0.84f - .05f*currentPos;
						Vector3 markPos = heroMark.transform.position;
						markPos.y= moveToFinish;
						heroMark.transform.position = markPos;
						StartCoroutine(ShowBoard());
						
						GetComponent<AudioSource>().PlayOneShot(cashSound, 1);
					}
					
				}

				
				// Reset so the next raise of writeResults can fill the next empty row.
				checkedText = false;
				
				print("current pos --- > "+currentPos);
			}
			
			
			
			
			
		}
		
		//multiplayer calculate results
		if(writeResults && (RaceLogic.multiplayerIsOn)){
			// Until both scores are positive, writeResults stays set and this check repeats every
			// physics step.
			if(heroScore > 0){
				if(foeScore > 0){
					CalculateResults();
					writeResults = false;
				}
			}
		}
		
		//continue or play again goes to next level
		if(playAgain){
			playAgain = false;
			// Skips the countdown and changes scene immediately.
			AutoNextLevel();
		}
		//auto goes to next level
		if(autoNextLevel && (!RaceLogic.multiplayerIsOn)){
			timerTimer += Time.deltaTime;
			// Single player waits 5 seconds, and keeps waiting for as long as an interstitial is
			// reported open.
			if(timerTimer >5){
				if(!interstitialOpen){
					
					autoNextLevel = false;
					AutoNextLevel();
				}
			}
		}
		//multiplayer version
		if(autoNextLevel && (RaceLogic.multiplayerIsOn)){
			timerTimer += Time.deltaTime;
			// Multiplayer waits 7 seconds, clears the foe-time and race flags, then loads the
			// scene at build index 5 instead of calling AutoNextLevel.
			if(timerTimer > 7){
				if(!interstitialOpen){
					autoNextLevel = false;
					receivedFoeTime = false;
					RaceLogic.race = false;
					Application.LoadLevel(5);
				}
			}
		}
	}
	
	/// <summary>
	/// Ranks the hero against a single foe. A strictly lower heroScore wins, so a tie puts the hero
	/// second. A win writes the hero into row 1, shows the winner board and sets switchCam.
	/// Otherwise the foe takes row 1, the hero row 2, and the marker moves to 0.85 - 0.10 = 0.75
	/// before ShowBoard runs. Coins are awarded after currentPos is set, and heroScore goes to
	/// socialScore unscaled.
	/// </summary>
	public virtual  void CalculateResults(){
		
		//just means you've already loaded the level log file and logged coins,so don't take this integer if quit application
		PlayerPrefs.SetInt("Resuming",1);
		PlayerPrefs.Save();
		
		print ("CalculateResults");
		print ("heroScore --> "+heroScore);
		print ("foeScore --> "+foeScore);
		if(heroScore < foeScore ){
			
			currentPos = 1;
			
			GetComponent<AudioSource>().PlayOneShot(bigPrizeSound, 1);
			winnerScore = true;
			winnerBoard.SetActive(true);
			autoNextLevel = true;
		
			
			//show my result in first place
			current1.GetComponent<GUIText>().text = currentType;
			time1.GetComponent<GUIText>().text = heroScore.ToString();
			name1.GetComponent<GUIText>().text = PlayerPrefs.GetString("heroName");
			switchCam = true;
		}
		else{
			currentPos = 2;
			time1.GetComponent<GUIText>().text =foeScore.ToString();
			name1.GetComponent<GUIText>().text = foeName;
			
			time2.GetComponent<GUIText>().text = heroScore.ToString();
			name2.GetComponent<GUIText>().text = PlayerPrefs.GetString("heroName");
			
			float moveToFinish = 0.85f - .05f*currentPos;
			Vector3 markPos = heroMark.transform.position;
			markPos.y= moveToFinish;
			heroMark.transform.position = markPos;
			
			StartCoroutine(ShowBoard());
			GetComponent<AudioSource>().PlayOneShot(cashSound, 1);
		}
		
		RecieveCoins();
		socialScore.score = heroScore;
		//submit the score
		reportScoreSocial = true;
		print ("submitting social score");
		print (socialScore.score);
		
		checkedText = false;
		
		
		
		
		
		
		print("current pos --- > "+currentPos);
		// Zeroing both scores makes the next multiplayer result wait for two fresh scores.
		heroScore = 0;
		foeScore = 0;
		
	}
	
	/// <summary>
	/// Derives the reward from raceLevel and place. Level 1 pays 1000 × champVal and level 2 pays
	/// 250 × champVal; any other level keeps the earnedCoins left from before. The amount is then
	/// divided by the place using integer division. For example, champVal 2 at level 1 in third
	/// place gives 2000 / 3 = 666. A currentPos outside 1 to 8 leaves the amount undivided. The
	/// result is added to coins.amount and handed to coinsEarned for display.
	/// </summary>
	public virtual  void RecieveCoins(){
		if( raceLevel==  1){
			earnedCoins = 1000*unlockLogic.champVal;
			
		}
		else if( raceLevel==  2){
			earnedCoins = unlockLogic.champVal*250;
		}
		if( currentPos==  1){
			earnedCoins/=currentPos;
			
		}
		else if( currentPos==  2){
			earnedCoins/=currentPos;
			
		}
		else if( currentPos==  3){
			earnedCoins/=currentPos;
			
		}
		else if( currentPos==  4){
			earnedCoins/=currentPos;
			
		}
		else if( currentPos==  5){
			earnedCoins/=currentPos;
			
		}
		else if( currentPos==  6){
			earnedCoins/=currentPos;
			
		}
		else if( currentPos==  7){
			earnedCoins/=currentPos;
			
		}
		else if( currentPos==  8){
			earnedCoins/=currentPos;
			
			
		}
		
		coinsEarned.earnedCoins = earnedCoins;
		
		
		//coins
		coins.amount+=earnedCoins;
		
		
		//display coinsEarned gui text
		coinsEarned.showEarned = true;
		
		print("earnedCoins: "+earnedCoins.ToString());
	}
	
	/// <summary>
	/// Hides both record panels and enables all eight rows, the background, the marker and the race
	/// info. It sets autoNextLevel so the countdown starts, then after 1.5 seconds activates the
	/// interstitial object in every scene except "multiplayer".
	/// </summary>
	public virtual  IEnumerator ShowBoard() {
		
		recordsSpeed.SetActive(false);
		records.SetActive(false);
		
		//show the scorebaord and race info
		current1.GetComponent<GUIText>().enabled = true;
		time1.GetComponent<GUIText>().enabled = true;
		name1.GetComponent<GUIText>().enabled = true;
		pos1.GetComponent<GUIText>().enabled = true;
		
		current2.GetComponent<GUIText>().enabled = true;
		time2.GetComponent<GUIText>().enabled = true;
		name2.GetComponent<GUIText>().enabled = true;
		pos2.GetComponent<GUIText>().enabled = true;
		
		current3.GetComponent<GUIText>().enabled = true;
		time3.GetComponent<GUIText>().enabled = true;
		name3.GetComponent<GUIText>().enabled = true;
		pos3.GetComponent<GUIText>().enabled = true;
		
		current4.GetComponent<GUIText>().enabled = true;
		time4.GetComponent<GUIText>().enabled = true;
		name4.GetComponent<GUIText>().enabled = true;
		pos4.GetComponent<GUIText>().enabled = true;
		
		current5.GetComponent<GUIText>().enabled = true;
		time5.GetComponent<GUIText>().enabled = true;
		name5.GetComponent<GUIText>().enabled = true;
		pos5.GetComponent<GUIText>().enabled = true;
		
		current6.GetComponent<GUIText>().enabled = true;
		time6.GetComponent<GUIText>().enabled = true;
		name6.GetComponent<GUIText>().enabled = true;
		pos6.GetComponent<GUIText>().enabled = true;
		
		current7.GetComponent<GUIText>().enabled = true;
		time7.GetComponent<GUIText>().enabled = true;
		name7.GetComponent<GUIText>().enabled = true;
		pos7.GetComponent<GUIText>().enabled = true;
		
		current8.GetComponent<GUIText>().enabled = true;
		time8.GetComponent<GUIText>().enabled = true;
		name8.GetComponent<GUIText>().enabled = true;
		pos8.GetComponent<GUIText>().enabled = true;
		
		BG.GetComponent<GUITexture>().enabled = true;
		heroMark.GetComponent<GUITexture>().enabled = true;
		raceInfo.GetComponent<GUIText>().enabled = true;
		
		autoNextLevel = true;
		yield return new WaitForSeconds(1.5f);
		
		if(Application.loadedLevelName != "multiplayer")
			showInterstitial.SetActive(true);
	}
	
	/// <summary>
	/// ClassRace and animalRace alternate with each other, while ClassRace50M and multiplayer
	/// reload themselves. Any other scene name loads nothing, but RaceLogic.race is still cleared.
	/// </summary>
	public virtual  void AutoNextLevel() {
		print("autonext level");
		
		
		RaceLogic.race = false;
		
		if(Application.loadedLevelName == "ClassRace"){
			
			print("loading animal race");
			Application.LoadLevel("animalRace");
		}
		
		else if(Application.loadedLevelName == "animalRace"){
			print("ClassRace");
			Application.LoadLevel("ClassRace");
		}
			
		else if(Application.loadedLevelName == "ClassRace50M"){
			print("ClassRace 50M");
			Application.LoadLevel("ClassRace50M");
		}
		else if(Application.loadedLevelName == "multiplayer"){
			Application.LoadLevel("multiplayer");
		}
	}
}
