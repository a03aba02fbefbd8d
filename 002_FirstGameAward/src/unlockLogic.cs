/*
 * Holds the champion multiplier, per-hero unlock flags and prices in statics, backed by
 * PlayerPrefs. On Start, if "initialized" is not 1, it writes first-run defaults: champ 1, only
 * hero 1 unlocked, and the speed table. It then loads prices and unlock flags and raises nameSet
 * so Update opens name entry. Later starts only reload prices and unlock flags. Raising initiz
 * from elsewhere rewrites the same defaults and reopens name entry.
 */
using UnityEngine;

[System.Serializable]
public class unlockLogic : MonoBehaviour {
	
	
	/// <summary>
	/// Read from the "champ" key; scoreBoard.RecieveCoins uses it as the coin multiplier.
	/// </summary>
	public static int champVal;
	
	public static bool saveHeroState;
	/// <summary>
	/// These arrays hold 20 entries, but the methods here fill only indices 1 to 18.
	/// </summary>
	public static int[] animalPrice = new int[20];
	public static int[] heroUnlocked = new int[20];
	public static int[] avgSpeed = new int[20];
	
	public static bool initiz;
	public GameObject Name;
	public static bool nameSet;
	
	public int champUnluckedVal;
	
		
		
		

	
	// Use this for initialization
	public virtual void Start () {
		
		// Hero 1 is forced unlocked on every start, whatever the stored value.
		PlayerPrefs.SetInt("heroUnlocked1",1);
		champVal = PlayerPrefs.GetInt("champ");
		print(champVal);
		
		print(PlayerPrefs.GetInt("initialized"));
		
		if(PlayerPrefs.GetInt("initialized") == 1){
			AnimalPrice();
			HeroUnlocked();
		}///are you initialized??
		else{
			PlayerPrefs.SetInt("champ",1);
			champVal = 1;
			PlayerPrefs.SetInt("initialized",1);
			nameSet = true;
			PlayerPrefs.Save();
			//load defaults
			InitialzeWallet();
			AnimalPrice();
			AvgSpeed();
	
			HeroUnlocked();
			
			
			
		}
		
		
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		//set gui tag
			champUnluckedVal = champVal;
		
		
		// nameSet is raised only by the first-run branch, so name entry opens once, on the first
		// frame after it.
		if(nameSet){
			nameSet = false;
			
			//reset the name
			heroName.resetName = true;
			Name.SetActive(true);
		}
		
		
		
		if(initiz){
			print("initiz");
			initiz = false;
			PlayerPrefs.SetInt("initialized",1);
			heroName.resetName = true;
			Name.SetActive(true);
			PlayerPrefs.Save();
			//load defaults
			InitialzeWallet();
			//initialize the default vars
			AnimalPrice();
			AvgSpeed();
			HeroUnlocked();
			// Ends by storing 0, so on a later Start the first-run branch runs again and resets
			// champ to 1, unless something sets the key back to 1.
			PlayerPrefs.SetInt("initialized",0);
			
			
		}
	}
	/// <summary>
	/// Writes the speed table to PlayerPrefs keys avgSpeed1 to avgSpeed18 only; the avgSpeed array
	/// is left untouched.
	/// </summary>
	public virtual  void AvgSpeed() {
		
		
		PlayerPrefs.SetInt("avgSpeed1", 8);
		PlayerPrefs.SetInt("avgSpeed2", 15);
		PlayerPrefs.SetInt("avgSpeed3", 40);
		PlayerPrefs.SetInt("avgSpeed4", 42);
		PlayerPrefs.SetInt("avgSpeed5", 43);
		PlayerPrefs.SetInt("avgSpeed6", 48);
		PlayerPrefs.SetInt("avgSpeed7", 56);
		PlayerPrefs.SetInt("avgSpeed8", 57);
		PlayerPrefs.SetInt("avgSpeed9", 58);
		PlayerPrefs.SetInt("avgSpeed10", 60);
		PlayerPrefs.SetInt("avgSpeed11", 65);
		PlayerPrefs.SetInt("avgSpeed12", 65);
		PlayerPrefs.SetInt("avgSpeed13", 65);
		PlayerPrefs.SetInt("avgSpeed14", 67);
		PlayerPrefs.SetInt("avgSpeed15", 73);
		PlayerPrefs.SetInt("avgSpeed16", 80);
		PlayerPrefs.SetInt("avgSpeed17", 90);
		PlayerPrefs.SetInt("avgSpeed18", 112);
		

	}
	/// <summary>
	/// Leaves hero 1 unlocked and locks heroes 2 to 18 by storing 0.
	/// </summary>
	public virtual  void InitialzeWallet() {
		
		print("initializing wallet");
		//initialize new wallet
		PlayerPrefs.SetInt("heroUnlocked1",1);
		
		
		PlayerPrefs.SetInt("heroUnlocked2",0);
		PlayerPrefs.SetInt("heroUnlocked3",0);
		PlayerPrefs.SetInt("heroUnlocked4",0);
		PlayerPrefs.SetInt("heroUnlocked5",0);
		PlayerPrefs.SetInt("heroUnlocked6",0);
		PlayerPrefs.SetInt("heroUnlocked7",0);
		PlayerPrefs.SetInt("heroUnlocked8",0);
		PlayerPrefs.SetInt("heroUnlocked9",0);
		PlayerPrefs.SetInt("heroUnlocked10",0);
		PlayerPrefs.SetInt("heroUnlocked11",0);
		PlayerPrefs.SetInt("heroUnlocked12",0);
		
		PlayerPrefs.SetInt("heroUnlocked13",0);
		PlayerPrefs.SetInt("heroUnlocked14",0);
		PlayerPrefs.SetInt("heroUnlocked15",0);
		PlayerPrefs.SetInt("heroUnlocked16",0);
		PlayerPrefs.SetInt("heroUnlocked17",0);
		PlayerPrefs.SetInt("heroUnlocked18",0);
		
		
	}
	
	/// <summary>
	/// Copies the stored flags into heroUnlocked[1..18]; a key that was never written reads as 0,
	/// which counts as locked.
	/// </summary>
	public virtual  void HeroUnlocked() {
		
		
		
		//access wallet
		heroUnlocked[1] = PlayerPrefs.GetInt("heroUnlocked1");
		heroUnlocked[2] = PlayerPrefs.GetInt("heroUnlocked2");
		heroUnlocked[3] = PlayerPrefs.GetInt("heroUnlocked3");
		heroUnlocked[4] = PlayerPrefs.GetInt("heroUnlocked4");
		heroUnlocked[5] = PlayerPrefs.GetInt("heroUnlocked5");
		heroUnlocked[6] = PlayerPrefs.GetInt("heroUnlocked6");
		heroUnlocked[7] = PlayerPrefs.GetInt("heroUnlocked7");
		heroUnlocked[8] = PlayerPrefs.GetInt("heroUnlocked8");
		heroUnlocked[9] = PlayerPrefs.GetInt("heroUnlocked9");
		heroUnlocked[10] = PlayerPrefs.GetInt("heroUnlocked10");
		
		heroUnlocked[11] = PlayerPrefs.GetInt("heroUnlocked11");
		heroUnlocked[12] = PlayerPrefs.GetInt("heroUnlocked12");
		heroUnlocked[13] = PlayerPrefs.GetInt("heroUnlocked13");
		
		heroUnlocked[14] = PlayerPrefs.GetInt("heroUnlocked14");
		heroUnlocked[15] = PlayerPrefs.GetInt("heroUnlocked15");
		heroUnlocked[16] = PlayerPrefs.GetInt("heroUnlocked16");
		
		heroUnlocked[17] = PlayerPrefs.GetInt("heroUnlocked17");
		heroUnlocked[18] = PlayerPrefs.GetInt("heroUnlocked18");
		

	}
	
	/// <summary>
	/// Prices are fixed in code and never stored, so they are refilled on every Start.
	/// </summary>
	public virtual  void AnimalPrice() {
		
		
		
		animalPrice[1]  = 100;
		animalPrice[2]  = 100;
		animalPrice[3] = 200;
		animalPrice[4] = 500;
		animalPrice[5] = 1000;
		animalPrice[6] = 2000;
		animalPrice[7] = 3000;
		animalPrice[8] = 5000;
		animalPrice[9] = 8000;
		animalPrice[10] = 15000;
		animalPrice[11] = 30000;
		animalPrice[12] = 50000;
		animalPrice[13] = 75000;
		animalPrice[14] = 100000;
		animalPrice[15] = 150000;
		animalPrice[16] = 300000;
		animalPrice[17] = 500000;
		animalPrice[18] = 1000000;
		
		
	}
}
