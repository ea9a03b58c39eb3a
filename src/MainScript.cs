using UnityEngine;

public class MainScript : MonoBehaviour {

	//refering the main dashboard game object
	public Click_manager _clickMng;
	
	//Set in the inspector to the current state of the player ship
	public PlayerState _state;
	
	//Declaring state variable to switch state
	public static bool checkCall = false;
	
	//variables for the power bonuses that is the shield and the magnet
	private float shieldValue;
	private float powerValue;
	public ProgressBarScript _magnet;
	public ProgressBarScript _shield;
	
	//refering the game state script
	public GameStateScript _gameState;
	
	//textures for the game
	public Texture[] tunnelTextures = new Texture[4];
	
	// Use this for initialization
	void Start () {
		//Setting the state the Player ship is in normal form when the game starts
		_state = PlayerState.Ordinary;
		
	}
	// Update is called once per frame
	void Update () {
	
		//Handling the Back press of the Android Mobile: it pauses a running game, exits from the ready screen
		// and goes back to the first level from the HeyZap and help screens
		if(Application.platform == RuntimePlatform.Android)
		{
			// On Android, the back button arrives as KeyCode.Escape.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(_gameState.gameState==GameState.GameRunning)
				{
					
					// The power bars are hidden while paused; DecreaseValue keeps them hidden
					// until play resumes.
					_clickMng.pauseBtn();
					_clickMng.magnetHudDisable();
					_clickMng.shieldHudDisable();
					_gameState.gameState =GameState.GamePaused;
				}
				else if(_gameState.gameState==GameState.GameReady)
				{
					Application.Quit();
					// Closes the Flurry timed event and session when leaving from the ready
					// screen.
					_clickMng.mNerdFlurry.EndTimedEvent("Cave Runner Event");
				_clickMng.mNerdFlurry.EndSession();
	
					Application.Quit();
				}
				else if(_gameState.gameState==GameState.GamePaused)
				{
					
				}
				else if(_gameState.gameState==GameState.GameSateHeyZap)
				{
					
					// Both the HeyZap and help screens return to scene index 0.
					Application.LoadLevel(0);
				}
				else if(_gameState.gameState==GameState.GameHelpScreen)
				{
					
					Application.LoadLevel(0);
				}
				
			}
		
		}
	}
	
	//Function to change the power state of the birdie ship to either the magnet or the shield
	public void changeState()
	{
		
		// The caller sets _state to Magnetron or Invincible first; ChangeBack ends the power after
		// 10 seconds, independent of the bar.
		if(!(_state==PlayerState.Ordinary))
		{
			
			Invoke("ChangeBack",10);
			if(_state==PlayerState.Magnetron)
			{
				// The bar starts full and drops 10 each second, so it reaches 0 after ten ticks,
				// matching the 10-second ChangeBack.
				powerValue = 100;
				Invoke("DecreaseValue",1);
				_clickMng.magnetHud();
				_clickMng.shieldHudDisable();
				_magnet.SliderUpdate(powerValue/100);
			}
			if(_state ==PlayerState.Invincible){
				// The shield shares powerValue with the magnet for its bar.
				powerValue = 100;
				Invoke("DecreaseValue",1);
				_clickMng.shieldHud();
				_clickMng.magnetHudDisable();
				_shield.SliderUpdate(powerValue/100);
			}
		
		}
	
	}
	
	//Function to set the ship back to the normal form after 10 secs
	void ChangeBack(){
		
		// Ends either power and hides both bars.
		_state = PlayerState.Ordinary;
		_clickMng.magnetHudDisable();
		_clickMng.shieldHudDisable();
	}
	
	//Function for decreasing the power bonus values
	void DecreaseValue()
	{
		
		//Decreasing the magnet or shield value aka the power bonus value every sec
		//until it goes to zero
		if(powerValue>0&&_gameState.gameState == GameState.GameRunning)
		{
			// Ticks only while the game runs, so paused seconds do not drain the bar.
			powerValue-=10;
			
			if(_state ==PlayerState.Invincible)
			{
				_clickMng.shieldHud();
				_shield.SliderUpdate(powerValue/100);
			}
			
			if(_state ==PlayerState.Magnetron)	
			{
				_clickMng.magnetHud();
				_magnet.SliderUpdate(powerValue/100);
			
			}
			// Reschedules itself each second until the value reaches 0.
			Invoke("DecreaseValue",1);
		}
		
		// Outside play, the value is held, the bars stay hidden, and the check repeats each
		// second.
		if(powerValue>0&&_gameState.gameState != GameState.GameRunning)
		{
			_clickMng.magnetHudDisable();
			_clickMng.shieldHudDisable();
			Invoke("DecreaseValue",1);
		}
	}
}
