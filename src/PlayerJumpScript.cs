using UnityEngine;

public class PlayerJumpScript : MonoBehaviour {
	
	// game manager reference
	GameObject gameMngr;
	bool isTouched;	// is the screen touched once
	
	// player starting position
	public GameObject startPos;	// starting and default position
	GameObject audioMngr;	// audio manager
	
	// for changing textures on hit with obstacle
	public Texture2D[] _texture = new Texture2D[2];
	public Material _mterial;
	
	private JumpState jumpState;	// current player state
	private bool slideEnabled;

	// Use this for initialization

	void Start () {
	
		slideEnabled = true;
		isTouched = false;
		jumpState = JumpState.Stationary;
		
		gameMngr = GameObject.Find("GameManager");
		
		_mterial.SetTexture("_MainTex", _texture[0]);
		
		audioMngr = GameObject.Find("/GameObject/Main Camera/ManageAudio");
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// make the player jump
		if (gameMngr.GetComponent<GameStateScript>().gameState == GameState.GameRunning)
		{
			MakeThePlayerJump();
		}
		
		if (gameMngr.GetComponent<GameStateScript>().gameState == GameState.GameTutorial)
		{
			MakeThePlayerJumpTutorial();
		}
	}
	
	void StopJump()
	{
		isTouched = false;	// reset tap state
	}
	
	// actual function for jump implementation
	void MakeThePlayerJump()
	{
		// if the user taps on the screen, initiate the jump
		if ((Input.GetMouseButtonDown(0)) && (jumpState == JumpState.Stationary))
		{
			isTouched = true;
			
			// play jump sound
			audioMngr.GetComponent<Audiomanager>().JumpSound();
			
			jumpState = JumpState.Started;
			
			// stop jump after 0.3 seconds
			Invoke("StopJump",0.3f);
		}
		
		// if jump happens, make the player jump forward
		if (isTouched)
		{	
			transform.position = Vector3.MoveTowards(transform.position, Vector3.zero, Time.deltaTime * 15.0f);
			
			jumpState = JumpState.InAir;
			
			slideEnabled = false;
			animation.Play("Jump");
		}
		
		// if the jump is over, come back to original (default) position
		if (isTouched == false && (jumpState == JumpState.InAir))
		{
		
			transform.position = Vector3.MoveTowards(transform.position, startPos.transform.position, Time.deltaTime * 15.0f);
		}
		
		if (slideEnabled)
		{
			animation.Play("Slide");
		}
	}
	
	void MakeThePlayerJumpTutorial()
	{
		// if the user taps on the screen, initiate the jump
		if ((Input.GetMouseButtonDown(0)) && (jumpState == JumpState.Stationary))
		{
			isTouched = true;
			
			// play jump sound
			audioMngr.GetComponent<Audiomanager>().JumpSound();
			
			jumpState = JumpState.Started;
			
			// stop jump after 0.5 seconds
			Invoke("StopJump",0.5f);
		}
		
		// if jump happens, make the player jump forward
		if (isTouched)
		{	
			transform.position = Vector3.MoveTowards(transform.position, Vector3.zero, Time.deltaTime * 10.0f);
			
			jumpState = JumpState.InAir;
			
			slideEnabled = false;
			animation.Play("Jump");
			
			if (gameMngr.GetComponent<GameStateScript>().tutorialState == TutorialState.Jump)
			{
				gameMngr.GetComponent<GameStateScript>().tutorialState = TutorialState.Collect;
			}

		}
		
		// if the jump is over, come back to original (default) position
		if (isTouched == false && (jumpState == JumpState.InAir))
		{
		
			transform.position = Vector3.MoveTowards(transform.position, startPos.transform.position, Time.deltaTime * 15.0f);
		}
		
		if (slideEnabled)
		{
			animation.Play("Slide");
		}
	}
	
	void OnTriggerEnter(Collider _collider)
	{
		if (gameMngr.GetComponent<GameStateScript>().gameState == GameState.GameTutorial || gameMngr.GetComponent<GameStateScript>().gameState == GameState.GameRunning)
		{
			if (_collider.tag == "Ground" && (jumpState == JumpState.InAir))
			{
				jumpState = JumpState.Stationary;	// now ready to take in new jump instruction
				
				RestoreSlideAnimation();
				
			}

			if (_collider.tag == "Coin")
			{
				// increase score
				gameMngr.GetComponent<ScoreManager>().IncreaseScore(1);
				
				// player the coin collection sound through audio manager
				audioMngr.GetComponent<Audiomanager>().CollectCoinSound();
				
				if (gameMngr.GetComponent<GameStateScript>().tutorialState == TutorialState.Collect)
				{
					gameMngr.GetComponent<GameStateScript>().tutorialState = TutorialState.None;
				}
			}

			if (_collider.tag == "Obstacle" && (gameMngr.GetComponent<MainScript>()._state != PlayerState.Invincible))
			{
				animation.Play("Strike");
				
				ManageHItAnimation();
	
				_mterial.SetTexture("_MainTex", _texture[1]);
		
				Invoke("reverseTex",0.2f);
				
				audioMngr.GetComponent<Audiomanager>().HitObstacleSound();
			}
		}
	}
	
	
	void ManageHItAnimation()
	{
		slideEnabled = false;
		Invoke("RestoreSlideAnimation", 0.5f);
	}
	
	void RestoreSlideAnimation()
	{
		slideEnabled = true;
	}
	
	void reverseTex()
	{
		_mterial.SetTexture("_MainTex", _texture[0]);
	}
	
}
