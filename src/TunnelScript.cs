using UnityEngine;

public class TunnelScript : MonoBehaviour {
	
	GameObject gameMngr;
	float scrollSpeed;
	
	// Use this for initialization
	void Start () {
	
		gameMngr = GameObject.Find("GameManager");
		scrollSpeed = gameMngr.GetComponent<ScoreManager>().speed;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (gameMngr.GetComponent<GameStateScript>().gameState == GameState.GameTutorial || gameMngr.GetComponent<GameStateScript>().gameState == GameState.GameRunning)
		{
			// get changes in speed
			scrollSpeed = gameMngr.GetComponent<ScoreManager>().speed;

			// move towards the player
			transform.position = Vector3.MoveTowards(transform.position,new Vector3(transform.position.x, transform.position.y,-100.0f), scrollSpeed);
			
			// if it reaches the default position, change texture and reset the default position.
			if (transform.position.z < -96.1f)
			{
				// also change texture here
				ResetPosition();
				
			}
		}
	}
	
	void ChangeTunnelTexture()
	{
		int randomTexture = Random.Range(0,3);
		
		renderer.material.SetTexture("_MainTex",gameMngr.GetComponent<MainScript>().tunnelTextures[randomTexture]);
	}
	
	void ResetPosition()
	{
		transform.position = new Vector3(transform.position.x,transform.position.y,288.3f);
		
		// reset random texture for background here
		
		int randomTexture = Random.Range(0,3);
		
		renderer.material.SetTexture("_MainTex",gameMngr.GetComponent<MainScript>().tunnelTextures[randomTexture]);
	}
}
