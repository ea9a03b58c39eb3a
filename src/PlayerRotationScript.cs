using UnityEngine;

public class PlayerRotationScript : MonoBehaviour {
	
	// game manager reference
	GameObject gameMngr;
	
	float _deltaAccelX;	// rotation factor
	
	// reference to player
	public GameObject _player;

	// Use this for initialization
	void Start () {
	
		gameMngr = GameObject.Find("GameManager");
		_deltaAccelX = 20.0f;	// rotation factor for the player
	}
	
	// Update is called once per frame
	void Update () {

		if (gameMngr.GetComponent<GameStateScript>().gameState == GameState.GameRunning)
		{
		
			RotatePlayer();
		}
		
		if (gameMngr.GetComponent<GameStateScript>().gameState == GameState.GameTutorial)
		{
			RotatePlayerTutorial();
		}
	}
	
	// rotation implementation
	void RotatePlayer()
	{
		// get accelerometer input
		float _acceleration = -(Input.acceleration.y) * _deltaAccelX;
		
		// rotate around its transform
		transform.Rotate(new Vector3(0.0f,0.0f,_acceleration));
	}
	
	void RotatePlayerTutorial()
	{
		// get accelerometer input
		float _acceleration = (Input.acceleration.x) * _deltaAccelX;
		
		if (gameMngr.GetComponent<GameStateScript>().tutorialState == TutorialState.Left)
		{
			if (_acceleration < 0.0f)
			{
				gameMngr.GetComponent<GameStateScript>().tutorialState = TutorialState.Right;
			}
		}
		
		if (gameMngr.GetComponent<GameStateScript>().tutorialState == TutorialState.Right)
		{
			if (_acceleration > 0.0f)
			{
				gameMngr.GetComponent<GameStateScript>().tutorialState = TutorialState.Jump;
			}
		}
		
		// rotate around its transform
		transform.Rotate(new Vector3(0.0f,0.0f,_acceleration));
	}
	

}
