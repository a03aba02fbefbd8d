/*
 * Shows multiplayer status messages on the main screen and reacts to room events from
 * GPGMultiplayerManager. The handlers only set flags or reset state. Update turns those flags into
 * a message that hides after two seconds. Leaving or losing the room clears the multiplayer
 * preferences and reloads scene 1.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using UnityEngine.UI;
using Prime31;

public class mainScreenMultiplayerEvents : MonoBehaviour {
	bool messageHold;
	bool messageReturned;
	bool messageDisconnected;

	public GameObject messageGUI;
	bool foeDisconected;
	bool showOnce;
	public GameObject buttonMultiplayer;
	// Use this for initialization
	void Start () {
		showOnce = false;

	}

	// Update is called once per frame
	void Update () {

		// showOnce limits the notice about the other player shopping to once for the life of this
		// component.
		if (PlayerPrefs.GetInt ("HoldState") == 1 && !showOnce) {
						messageGUI.SetActive (true);
						showOnce = true;
					messageGUI.GetComponent<GUIText> ().text = "Other player is Shopping";
						StartCoroutine (hideMessage (2f));
				}
	if (messageReturned) {
			messageReturned = false;
			messageGUI.SetActive (true);
			messageGUI.GetComponent<GUIText> ().text = "Sprint Ready - Return to Game";
			buttonMultiplayer.GetComponent<Animation>().Play();
			StartCoroutine (hideMessage (2f));
				}
		// messageDisconnected stops the disconnect notice from repeating while foeDisconected
		// stays set.
		if (foeDisconected&& !messageDisconnected)
		{
		messageGUI.SetActive(true);
			messageDisconnected = true;
			messageGUI.GetComponent<GUIText>().text = "Other player Disconnected";
		StartCoroutine(hideMessage(2f));
		}
		
		

	}
	
	void OnEnable()
	{
		// Listen to all important game events
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent += onRealTimeMessageReceivedEvent;
		GPGMultiplayerManager.onDisconnectedFromRoomEvent += onDisconnectedOrLeftRoom;
		GPGMultiplayerManager.onLeftRoomEvent += onDisconnectedOrLeftRoom;
	}
	
	
	/// <summary>
	/// Unsubscribing stops the static events from calling handlers on a disabled object.
	/// </summary>
	void OnDisable()
	{
		// Remove all event handlers
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= onRealTimeMessageReceivedEvent;
		GPGMultiplayerManager.onDisconnectedFromRoomEvent -= onDisconnectedOrLeftRoom;
		GPGMultiplayerManager.onLeftRoomEvent -= onDisconnectedOrLeftRoom;
	}

	/// <summary>
	/// One handler serves both disconnect and leave. It sets the HoldState, checkedForRace and
	/// invite preferences to 0 before returning to scene 1.
	/// </summary>
	void onDisconnectedOrLeftRoom()
	{
		messageGUI.GetComponent<GUIText>().text = "leftRoom";
		// reset all values to start state
		RaceLogic.multiplayerIsOn = false;
		PlayerPrefs.SetInt ("checkedForRace", 0);
		PlayerPrefs.SetInt("HoldState",0);
			
		PlayerPrefs.SetInt ("inviteRequestWasReceivedEvent", 0);
		Application.LoadLevel (1);

		}
		
		
	/// <summary>
	/// The payload is decoded as UTF-8, and only the exact text foeReturned raises a flag for
	/// Update.
	/// </summary>
	void onRealTimeMessageReceivedEvent(string senderParticipantId, byte[] message)
	{
		string data = Encoding.UTF8.GetString(message);
		
		if(data == "foeReturned")
		{
			messageReturned = true;
		}
		
	
	}
	/// <summary>
	/// Hides messageGUI after the delay, even if a newer message went up in the meantime.
	/// </summary>
	IEnumerator hideMessage(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		messageGUI.SetActive(false);
	}
	
}
