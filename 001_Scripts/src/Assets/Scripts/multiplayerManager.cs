/*
 * Runs a two-player race over Prime31's Google Play Games realtime messaging, where every message
 * is a UTF-8 string sent reliably to all participants. A value is sent as two messages, a key and
 * then the value, and the receiver uses the previous message to interpret the current one. On room
 * connect each side sends a random number. Update compares the two, sets RaceLogic.isHost, and
 * sends "hostSelected", which makes the peer send its champion, speed and name. Static flags on
 * GUIButton, RaceLogic and scoreBoard act as one-shot requests that Update consumes. The
 * "HoldState" pref drives the pause and resume exchange between both players.
 */
using UnityEngine;
using System.Text;
using Prime31;

public class multiplayerManager : MonoBehaviour
{
	#region Private (local) Members
	
	private bool _isGameInProgress;
	/// <summary>
	/// Holds the previous received message, so the next message can be read as the value for this
	/// key.
	/// </summary>
	private string _lastReceivedMessage = string.Empty;
	private string foeVal = string.Empty;
	private string speedVal = string.Empty;
	private int champval;
	private int champSpeed;

	public string foeName = string.Empty;
		public GUIText multiLogSent;
		public GUIText multiLogRecived;
        public GUIText multiLog;
		public byte[] messegeToSend;
		public bool checkedForRace;
		/// <summary>
		/// Own and peer values used only to choose the host. The higher value becomes host.
		/// </summary>
		int randomHostInt;
		int randomHostIntFoe;
    	bool foeReturned;
        float resender;
        bool recievedFoeInt;
        public bool hideLogs;
        string foeScore;
        bool hostSent;
    #endregion
    
    void Start()
    {
        champval = unlockLogic.champVal;
        multiLog.text = champval.ToString(); 
		if (hideLogs) {
						multiLogSent.enabled = false;
			multiLog.enabled = false;
			multiLogRecived.enabled = false;
				}
		
		
		// Coming back after a finished race puts this side into the hold state, so Update starts
		// the resume handshake.
		if (PlayerPrefs.GetInt ("Resuming") == 1) {
						multiLog.text = "Resuming after race finished";
						PlayerPrefs.SetInt ("HoldState", 1);

						PlayerPrefs.SetInt ("Resuming", 0);
				}
		
		
        Debug.Log ("Getting ready to race");

        checkedForRace = false;

        RaceLogic.isHost = false;
		// generate random int to determine host	
		randomHostInt = Mathf.FloorToInt(Random.Range(1, 100000000));
        Debug.Log("random int -> " + randomHostInt);
    
        if (PlayerPrefs.GetInt("HoldState") == 1) {
						Debug.Log ("waiting for player to return");
						
				} else {
			Debug.Log("Loading multiplayer menu");
				}

   }
    

    void Update()
    {

        // Both conditions are needed: this side has sent its value and has received the peer's
        // value.
        if (recievedFoeInt && hostSent)
        {
            hostSent = false;
            recievedFoeInt = false;
            // If both values are equal, each side sets isHost false.
            if (randomHostInt > randomHostIntFoe)
            {
                RaceLogic.isHost = true;
                multiLog.text = "isHost = true ";
            }
            else
            {
                RaceLogic.isHost = false;
                multiLog.text = "is host = false ";
            }
            SendHostSelected();
        }

			// While held, this side resends "foeReturned" every 2 seconds until the peer's
			// "foeReturned" arrives. It then answers once more, restarts host selection and leaves
			// the hold state.
			if (PlayerPrefs.GetInt("HoldState") == 1) {

				if (foeReturned){
						sendReadyAfterHold();
					multiLogSent.text = "foe returned - proceeding game";

						// The key goes first, because the receiver pairs each value with the
						// message just before it.
						messegeToSend = Encoding.UTF8.GetBytes("randomHostInt");
									GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
							messegeToSend = Encoding.UTF8.GetBytes(randomHostInt.ToString());
									GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
                            hostSent = true;

						
						PlayerPrefs.SetInt("HoldState",0);
						foeReturned = false;
				} else {
                    resender += Time.deltaTime;
                    multiLog.text = resender.ToString();
                    if(resender > 2){
                        sendReadyAfterHold();
                        resender = 0;
                                  Debug.Log("resending after hold"); 
                    }
                }
        }
        
		if (GUIButton.multiplayerInvite) {
						GUIButton.multiplayerInvite = false;
						GPGMultiplayer.showPlayerSelector (1, 1, 1);
				}
	if (GUIButton.multiplayerCheckInv) {
						GUIButton.multiplayerCheckInv = false;
						GPGMultiplayer.showInvitationInbox ();
				}
		// Marks the hold locally, tells the peer, then SendHoldState loads scene 1.
		if (GUIButton.sendHoldState) {
				Debug.Log("Sending hold state");
						GUIButton.sendHoldState = false;
						PlayerPrefs.SetInt ("checkedForRace", 0);
						PlayerPrefs.SetInt ("HoldState", 1);
						SendHoldState ();
				}
		
		if (GUIButton.sendStepClick) {
			GUIButton.sendStepClick = false;
			SendStepClick();
		}
		if (GUIButton.leaveRoom) {
			GUIButton.leaveRoom = false;
			// reset all values to start state
			
			
						RaceLogic.multiplayerIsOn = false;
			RaceLogic.hostSelected = false;

			GPGMultiplayer.leaveRoom();
			
		}
			 // The start mark is sent only after the peer's name has arrived, which sets
			 // checkedForRace. Until then the request stays pending.
			 if(RaceLogic.sendStartRaceMark && checkedForRace){
			RaceLogic.sendStartRaceMark = false;
		SendStartRaceMark();
		}

		if (scoreBoard.finishTimeMarked) {
						scoreBoard.finishTimeMarked = false;
						sendFinishTime ();
				}
			
    }
    
    #region MonoBehaviour
    
    void OnEnable()
    {
        // Handlers are attached in OnEnable and removed in OnDisable, so a disabled or destroyed
        // manager receives no callbacks.
        GPGMultiplayerManager.onRoomConnectedEvent += onRoomConnectedEvent;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent += onRealTimeMessageReceivedEvent;
        
    }
    
    
    void OnDisable()
    {
        // Remove all event handlers
        GPGMultiplayerManager.onRoomConnectedEvent -= onRoomConnectedEvent;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= onRealTimeMessageReceivedEvent;
    }
    
        /// <summary>
        /// Connecting to a room starts host selection by sending this side's random number as a key
        /// and value pair.
        /// </summary>
        void onRoomConnectedEvent(GPGRoom room, GPGRoomUpdateStatus status)
    {
        _isGameInProgress = true;
        
        multiLog.text = "room created";
		multiLog.text = "player connected ";
		Debug.Log ("matchmakerFoundMatch = 0 ");
		
	
	messegeToSend = Encoding.UTF8.GetBytes("randomHostInt");
						GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
						messegeToSend = Encoding.UTF8.GetBytes(randomHostInt.ToString());
						GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
         hostSent = true;
        
        
    }
    
    
    void onWaitingRoomCompletedEvent(bool didSucceed)
    {
        _isGameInProgress = didSucceed;
    }
    
	/// <summary>
	/// Each message is checked both as a command and as the value for the previous key, and then it
	/// becomes the previous key. For example, "champVal" followed by "3" first stores "champVal",
	/// then sets RaceLogic.foeVal to 3.
	/// </summary>
	void onRealTimeMessageReceivedEvent(string senderParticipantId, byte[] message)
	{
		string data = Encoding.UTF8.GetString(message);
		
		multiLogRecived.text = multiLogRecived.text + ", " + data;
		
		// The peer has paused. This side stops the race, records the hold and loads scene 1.
		if(data == "holdState")
		{
			RaceLogic.race = false;
            checkedForRace = false;
			PlayerPrefs.SetInt("checkedForRace",0);
			PlayerPrefs.SetInt("HoldState",1);
			
			Application.LoadLevel(1);
			
		}
		


		if(_lastReceivedMessage == "randomHostInt")
		{
            // int.Parse throws if the value is not an integer string.
            randomHostIntFoe = int.Parse(data);
            recievedFoeInt = true;
		}
		if(_lastReceivedMessage == "champVal")
		{
			foeVal = data; 
			RaceLogic.foeVal = int.Parse(foeVal);
		}
		if(_lastReceivedMessage == "champSpeed")
		{
			speedVal = data; 
            hero.foeSpeed  = int.Parse(speedVal);
            multiLog.text = speedVal;
		}
		if(data == "foeReturned")
		{
            multiLogRecived.text = "foeReturned";
			foeReturned = true;
		}
		// The name is the last pair sent by sendChampVal, so its arrival marks the setup as
		// complete and enables the race.
		if(_lastReceivedMessage == "foeName")
		{
			foeName = data;
            hero.foeName = foeName;
			RaceLogic.readyToStart = true;
			RaceLogic.multiplayerIsOn = true;
            PlayerPrefs.SetInt("checkedForRace",1);
			checkedForRace = true;
		}
		// Each side answers the peer's host choice with its own champion data.
		if(data == "hostSelected"){
			RaceLogic.hostSelected = true;
			sendChampVal();
			
		}
		if(data == "Click"){
			hero.runFoeClick = true;
			hero.runFoe = true;
			
		}
		if(data == "StartRace")
		{
			RaceLogic.startMultiplayerRace = true;
		}
	if (data == "readyToStart") {

			RaceLogic.readyToStart = true;
						
		}
		
		// The peer's finish time comes as a float string, scaled by 1000. For example, "12.5"
		// becomes 12500.
		if(_lastReceivedMessage == "finishTime")
		{
			multiLogRecived.text = "finishTime->" + data;
			RaceLogic.setFinishTime = true;
			foeScore = data;
			scoreBoard.foeScore = float.Parse(foeScore) * 1000;
			scoreBoard.foeName = hero.foeName;
			scoreBoard.finishTime = data;
			scoreBoard.writeResults = true;
			scoreBoard.receivedFoeTime = true;
		}
		_lastReceivedMessage = data;
	}
	
    #endregion
	void sendFinishTime(){
		messegeToSend = Encoding.UTF8.GetBytes("finishTime");
		GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
		messegeToSend = Encoding.UTF8.GetBytes(scoreBoard.finishTimeHero);
		GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
			
	}
	/// <summary>
	/// Sends three key and value pairs in order: champion index, speed and name. The name goes last
	/// because the receiver treats it as the end of setup.
	/// </summary>
	void sendChampVal() {
		//send champ
		messegeToSend = Encoding.UTF8.GetBytes ("champVal");
				GPGMultiplayer.sendReliableRealtimeMessageToAll (messegeToSend);
				champval = unlockLogic.champVal;
				messegeToSend = Encoding.UTF8.GetBytes (champval.ToString ());
				GPGMultiplayer.sendReliableRealtimeMessageToAll (messegeToSend);
		
				messegeToSend = Encoding.UTF8.GetBytes ("champSpeed");
				GPGMultiplayer.sendReliableRealtimeMessageToAll (messegeToSend);
				champSpeed = animalSpeed.heroSpeed;
				messegeToSend = Encoding.UTF8.GetBytes (champSpeed.ToString ());
				GPGMultiplayer.sendReliableRealtimeMessageToAll (messegeToSend);
		//send hero name
		messegeToSend = Encoding.UTF8.GetBytes ("foeName");
				GPGMultiplayer.sendReliableRealtimeMessageToAll (messegeToSend);
				messegeToSend = Encoding.UTF8.GetBytes (PlayerPrefs.GetString ("heroName"));
				GPGMultiplayer.sendReliableRealtimeMessageToAll (messegeToSend);
			multiLogSent.text = "champ vals sent";
	}

	void SendStepClick () {
						messegeToSend = Encoding.UTF8.GetBytes("Click");
						GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
						multiLogSent.text = "Click sent";

		}
		
		/// <summary>
		/// Sent once the race start is requested and the peer's setup has been received.
		/// </summary>
		void SendStartRaceMark () {
				messegeToSend = Encoding.UTF8.GetBytes("StartRace");
				GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
				multiLogSent.text = "Start Race sent";

				}
		
		void sendReadyToStart () {
			messegeToSend = Encoding.UTF8.GetBytes("readyToStart");
			GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
			multiLogSent.text = "readyToStart";

		}
		
		/// <summary>
		/// The scene change happens right after sending, so this side does not wait for the peer.
		/// </summary>
		void SendHoldState(){
				messegeToSend = Encoding.UTF8.GetBytes("holdState");
						GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
						Debug.Log ("hold state sent");
                Application.LoadLevel(1);
		
	}
        void sendReadyAfterHold()
    {
        messegeToSend = Encoding.UTF8.GetBytes("foeReturned");
                    GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
        multiLogSent.text = "sendReadyAfterHold";

    }	
        void SendHostSelected()
        {
            messegeToSend = Encoding.UTF8.GetBytes("hostSelected");
                            GPGMultiplayer.sendReliableRealtimeMessageToAll(messegeToSend);
            Debug.Log("send hostSelected");

        }
		
		
		
    /// <summary>
    /// Writes PlayerPrefs to disk, so hold and race flags survive a pause or exit.
    /// </summary>
    void OnApplicationPause()
	{
		PlayerPrefs.Save();
	}
	void OnApplicationQuit()
	{
		PlayerPrefs.Save();
	}
}
