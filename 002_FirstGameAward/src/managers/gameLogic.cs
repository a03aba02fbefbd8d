/*
 * Lines up to eighteen assigned champion objects in a horizontal row when the scene starts. Start
 * sets the first position, then SpawnChamps counts maxSpawners up through 18, picks the matching
 * ChampN field and calls Spawn. Spawn places that object and moves the x position for the next
 * one, so selectedChamp and spawnPosition are shared state between the two.
 */
using UnityEngine;
[System.Serializable]
public class gameLogic : MonoBehaviour {
	public GameObject Champ1;
	public GameObject Champ2;
	public GameObject Champ3;
	public GameObject Champ4;
	public GameObject Champ5;
	public GameObject Champ6;
	public GameObject Champ7;
	public GameObject Champ8;
	public GameObject Champ9;
	public GameObject Champ10;
	public GameObject Champ11;
	public GameObject Champ12;
	public GameObject Champ13;
	public GameObject Champ14;
	public GameObject Champ15;
	public GameObject Champ16;
	public GameObject Champ17;
	public GameObject Champ18;
	public Vector3 spawnPosition;
	public GameObject selectedChamp;
	public int maxSpawners;
	public GameObject mainCam;
	public virtual void Start () {
		spawnPosition = new Vector3(0, -2, 0);
		SpawnChamps();
		// GetInt returns 0 when the key is missing, so the log appears only when the stored value
		// is 1.
		if (PlayerPrefs.GetInt("Multuplayer HoldState") == 1)Debug.Log("Hold State  initizlized");
		mainCam.SetActive(true);
	}
	public virtual void Update () {
	}
	public virtual void Spawn () {
		selectedChamp.transform.localPosition = spawnPosition;
		// Integer division: a width of 1920 gives 38, so each champion sits 38 units right of the
		// previous one; widths under 50 give no step.
		spawnPosition.x = spawnPosition.x + Screen.width / 50;
	}
	public virtual void SpawnChamps () {
		// maxSpawners ends at 19, so a second call does nothing; counts of 0 or below match no
		// case, and a starting value of 5 skips Champ1 to Champ4.
		while (maxSpawners <= 18) {
			switch (maxSpawners) {
				case 1: 
					selectedChamp = Champ1;
					Spawn();
					break;
				case 2: 
					selectedChamp = Champ2;
					Spawn();
					break;
				case 3: 
					selectedChamp = Champ3;
					Spawn();
					break;
				case 4: 
					selectedChamp = Champ4;
					Spawn();
					break;
				case 5: 
					selectedChamp = Champ5;
					Spawn();
					break;
				case 6: 
					selectedChamp = Champ6;
					Spawn();
					break;
				case 7: 
					selectedChamp = Champ7;
					Spawn();
					break;
				case 8: 
					selectedChamp = Champ8;
					Spawn();
					break;
				case 9: 
					selectedChamp = Champ9;
					Spawn();
					break;
				case 10: 
					selectedChamp = Champ10;
					Spawn();
					break;
				case 11: 
					selectedChamp = Champ11;
					Spawn();
					break;
				case 12: 
					selectedChamp = Champ12;
					Spawn();
					break;
				case 13: 
					selectedChamp = Champ13;
					Spawn();
					break;
				case 14: 
					selectedChamp = Champ14;
					Spawn();
					break;
				case 15: 
					selectedChamp = Champ15;
					Spawn();
					break;
				case 16: 
					selectedChamp = Champ16;
					Spawn();
					break;
				case 17: 
					selectedChamp = Champ17;
					Spawn();
					break;
				case 18: 
					selectedChamp = Champ18;
					Spawn();
					break;
			}			maxSpawners++;
		}
	}
}
