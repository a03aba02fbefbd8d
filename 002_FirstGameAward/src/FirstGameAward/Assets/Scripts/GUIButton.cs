/*
 * Turns a touch on this object's GUITexture into one action chosen by the button field. Each
 * Update hit-tests the last touch position and calls ApplyAction, which runs the case for this
 * button and then clears readyToRun, so a held touch acts only once. Most cases do not act
 * directly: they raise public static flags or change shared state in unlockLogic, coins, locker
 * and PlayerPrefs for other scripts to read. Scene changes go through Application.LoadLevel.
 */
using UnityEngine;

[System.Serializable]
public class GUIButton : MonoBehaviour {
	public enum buttons {play, stop, run, voice, nextChamp, prevChamp, startRace, runHero, mainMenu, multiplayer, unlock, initSettings, done, isSelected, upgrade, multiplayerInvite, multiplayerCheckInv, showAchieve, playAgain, classRace, animalRace, showLadder, leaveRoom, sendTestMessage, autoSelected}
	/// <summary>
	/// Set per instance in the Inspector; selects which case ApplyAction runs.
	/// </summary>
	public buttons button;
	/// <summary>
	/// This class only ever sets these static flags to true, so other code must reset them; until
	/// then the nextChamp, prevChamp, toStart and toEnd guards block further stepping.
	/// </summary>
	public static bool nextChamp;
	public static bool prevChamp;
	public static bool toStart;
	public static bool toEnd;
	public static bool showAchieve;
	public static bool playAgain;
	public int champ;
	/// <summary>
	/// Latch: true means the next touch may act.
	/// </summary>
	public bool readyToRun;
	public static bool showLadder;
	public static bool autoNextLevel;
	public static bool playStepsAudio;
	public static bool UnlockAchiv;
	public static bool multiplayerCheckInv;
	public static bool multiplayerInvite;
	public static bool sendStepClick;
	public static bool leaveRoom;
	public static bool sendTestMessage;
	public static bool sendHoldState;



	public void  Start (){

		readyToRun = true;

	}
	
	public void  Update () {

		// Copied each frame so the Inspector shows the shared champ index.
		champ = unlockLogic.champVal;

		// Acts while a touch exists and its last position lies inside this texture; any frame
		// without such a hit re-arms readyToRun, so lifting or sliding off allows the next press.
		if (GetComponent<GUITexture>().HitTest(touchEvent.lastPos) && touchEvent.count > 0){
			ApplyAction();


		}else{
			readyToRun = true;
		}



	}

	public void  ApplyAction (){

		bool play = true;//if you are in play or stop. Used for template. use "play" instead of "run = 1"


		if (readyToRun){
			//MAIN MENU BUTTONS

			switch(button){
				case buttons.leaveRoom:
						leaveRoom = true;
						break;




				case buttons.sendTestMessage:
						sendTestMessage = true;
								break;


				case buttons.playAgain:
						scoreBoard.playAgain = true;
						break;

				case buttons.multiplayer:



			
					// Only a champ whose heroUnlocked entry is at least 1 may enter multiplayer;
					// the screen is kept awake before scene 5 loads.
					if (unlockLogic.heroUnlocked[unlockLogic.champVal] >= 1){



						Screen.sleepTimeout = SleepTimeout.NeverSleep;
						Application.LoadLevel(5);

					}
			
					break;


				case buttons.multiplayerInvite:

							 if (unlockLogic.heroUnlocked[unlockLogic.champVal] >= 1){
								multiplayerInvite = true;

							 }
			
						break;

				case buttons.multiplayerCheckInv:
								 if (unlockLogic.heroUnlocked[unlockLogic.champVal] >= 1){
									multiplayerCheckInv = true;

								 }
			
						break;





				case buttons.showAchieve:
						showAchieve = true;
						break;

				case buttons.showLadder:
						showLadder = true;

						break;


				//IN GAME BUTTONS

				case buttons.play:

						GameObject.FindGameObjectWithTag("animal").GetComponent<Animation>().CrossFade("walk",0.5f);
						GetComponent<GUITexture>().texture = Resources.Load("Textures/buttonPlay_pressed") as Texture;

						break;

				case buttons.stop:

						GameObject.FindGameObjectWithTag("animal").GetComponent<Animation>().CrossFade("idle",0.5f);
						GetComponent<GUITexture>().texture = Resources.Load("Textures/buttonStop_pressed") as Texture;

						break;

				case buttons.run:

						GameObject.FindGameObjectWithTag("animal").GetComponent<Animation>().CrossFade("run",0.5f);
						GetComponent<GUITexture>().texture = Resources.Load("Textures/buttonFF_pressed") as Texture;

						break;

				case buttons.voice:

						GameObject.FindGameObjectWithTag("animal").GetComponent<Animation>().CrossFade("roar",0.5f);
						GetComponent<GUITexture>().texture = Resources.Load("Textures/buttonVoice_pressed") as Texture;

						break;

				case buttons.nextChamp:
			
			
						// Steps forward through champs 1 to 18 and wraps: with a stored champ of
						// 17, champVal becomes 18 and is saved, and at 18 the else branch sets it
						// back to 1. The bound is read from the saved "champ" value while the
						// increment acts on champVal, so the two must agree.
						if (!nextChamp && PlayerPrefs.GetInt("champ")<18){
					
							unlockLogic.champVal++;
				
							print ("FF");
					
							PlayerPrefs.SetInt("champ", unlockLogic.champVal);
							PlayerPrefs.Save();
					
							print (PlayerPrefs.GetInt("champ"));
					
							locker.lockCheck = true;
					
							nextChamp = true;
					
					
						}else if (!toStart && PlayerPrefs.GetInt("champ")==18){
					
							unlockLogic.champVal = 1;
				
							PlayerPrefs.SetInt("champ", unlockLogic.champVal);
							PlayerPrefs.Save();
				
					
							locker.lockCheck = true;
				
					
							toStart = true;

							print (PlayerPrefs.GetInt("champ"));
				
				
						}
			
						break;

				case buttons.prevChamp:
						// Mirror of nextChamp: steps down by one, and from 1 wraps to 18.
						if (!prevChamp && PlayerPrefs.GetInt("champ")>1){
					
							unlockLogic.champVal--;
				
							print ("BW");
							PlayerPrefs.SetInt("champ", unlockLogic.champVal);
							PlayerPrefs.Save();
				
							print (PlayerPrefs.GetInt("champ"));
				
							locker.lockCheck = true;
				
							prevChamp = true;
					
					
						}else if (!toEnd && PlayerPrefs.GetInt("champ")==1){
					
							unlockLogic.champVal = 18;
				
							PlayerPrefs.SetInt("champ", unlockLogic.champVal);
							PlayerPrefs.Save();
					
							locker.lockCheck = true;
					
							toEnd = true;
					
							print (PlayerPrefs.GetInt("champ"));
				
				
						}
			
						break;

				case buttons.startRace:
						print ("startRace");


							// Only for an unlocked champ; champVal above 2 loads scene 2, so champ
							// 3 goes to scene 2 while champs 1 and 2 go to scene 3.
							if (unlockLogic.heroUnlocked[unlockLogic.champVal] >= 1){
								if (unlockLogic.champVal>2){
									Application.LoadLevel(2);
								}else{
									Application.LoadLevel(3);
								}
							}

						break;

				case buttons.runHero:
						// play is always true, so the hero steps only while RaceLogic.race is
						// true; each tap sets the run flags and raises playStepsAudio and
						// sendStepClick.
						if (RaceLogic.race == play){
							print ("run");

							hero.run = true;//only clicky
							hero.runTo = true;//only clicky
							playStepsAudio = true;
							sendStepClick = true;
							
						}



						break;

				case buttons.mainMenu:

						// Stops the race first; in multiplayer it raises sendHoldState and stores
						// HoldState 1 instead of loading scene 1.
						RaceLogic.race = false;
						
						if (RaceLogic.multiplayerIsOn){
							
							sendHoldState = true;
							
							PlayerPrefs.SetInt("HoldState",1);


						}else{
							Application.LoadLevel(1);
						}
						break;

				case buttons.classRace:


							RaceLogic.race = false;
							// Same scene split as startRace, but keyed on the saved "champ" value
							// and without an unlock check.
							if (PlayerPrefs.GetInt("champ")>2){
								Application.LoadLevel(2);
							}else{
								Application.LoadLevel(3);
							}

						break;

				case buttons.animalRace:
						RaceLogic.race = false;
						Application.LoadLevel(4);
						break;


				case buttons.unlock:

						// heroUnlocked entries act as a level per champ: 0 is locked, 1 is bought,
						// and upgrades raise it further. Each entry is saved under a key such as
						// heroUnlocked5.
						var heroLevel = "heroUnlocked"+unlockLogic.champVal.ToString();

					
						print (unlockLogic.heroUnlocked[unlockLogic.champVal]);
					
						// Buys only a locked champ the player can afford: a price of 500 with 600
						// coins leaves 100 and sets the level to 1. With 300 coins and level 0,
						// the else branch raises locker.falseBuy instead.
						if (coins.amount>= unlockLogic.animalPrice[unlockLogic.champVal] && unlockLogic.heroUnlocked[unlockLogic.champVal] <1){
							coins.amount = coins.amount - unlockLogic.animalPrice[unlockLogic.champVal];
							print (unlockLogic.animalPrice[unlockLogic.champVal]);
							unlockLogic.heroUnlocked[unlockLogic.champVal] = 1;

					
							locker.lockCheck = true;
							locker.playUnlockSound = true;

				
							PlayerPrefs.SetInt("champ", unlockLogic.champVal);
				
							PlayerPrefs.SetInt(heroLevel, 1);

							PlayerPrefs.Save();
							UnlockAchiv = true;
					
							
				
						}else if (unlockLogic.heroUnlocked[unlockLogic.champVal]==0){
							locker.falseBuy = true;
						}


						break; 

					case buttons.upgrade:

						var heroLevelUpgrade = "heroUnlocked"+unlockLogic.champVal.ToString();


						print (unlockLogic.animalPrice[unlockLogic.champVal]);
					
						print (unlockLogic.heroUnlocked[unlockLogic.champVal]);
					
						print (heroLevelUpgrade);



						// Needs an unlocked champ and enough coins for upgradeCost.amount; the
						// level rises by one and is saved under the same key.
						if (coins.amount>= upgradeCost.amount && unlockLogic.heroUnlocked[unlockLogic.champVal]>=1){
							coins.amount = coins.amount - upgradeCost.amount;
							coins.playUnlockCoins = true;
							unlockLogic.heroUnlocked[unlockLogic.champVal] ++;//to increment (ie add 1)
							animalSpeed.upgrade = true;
							PlayerPrefs.SetInt(heroLevelUpgrade, unlockLogic.heroUnlocked[unlockLogic.champVal]);
							PlayerPrefs.Save();
							print (unlockLogic.heroUnlocked[unlockLogic.champVal]);
						}

						break; 

				case buttons.initSettings:


						// A stored Coins value of 0 sets the in-memory balance to 100000000, and
						// any other value sets it to 0. The dailyBonus and date prefs are then
						// zeroed and unlockLogic.initiz is raised.
						if (PlayerPrefs.GetInt("Coins")==0){
							coins.amount = 100000000;
						}else{
							coins.amount = 0;
						}
			
						PlayerPrefs.SetInt("dailyBonus", 0);
						PlayerPrefs.SetInt("date", 0);
						PlayerPrefs.Save();

						unlockLogic.initiz = true;
						print ("button_initiz");

						break;

					case buttons.done:
						heroName.enterName = true;
						break;



			}
			


		}

		// Runs after every call, whether or not a case acted, so the action repeats only after
		// Update sees a frame without a hit.
		readyToRun = false;
		
	}
}
