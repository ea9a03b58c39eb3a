using UnityEngine;

/// <summary>
/// Moves an object toward z -17 each frame at the ScoreManager speed during tutorial or play, and
/// destroys it on arrival.
/// </summary>
public class MovementScript : MonoBehaviour {
	
	//Setting the speed of the objects
	public float moveSpeed;
	
	// Object referring the Game Manager
	private GameObject gameMngr;

	// Use this for initialization
	void Start () {
	
		//Getting reference to the Game Manager
		gameMngr = GameObject.Find("GameManager");
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Checking whether the game state is in tutorial or game running 
		if(gameMngr.GetComponent<GameStateScript>().gameState==GameState.GameTutorial||
			gameMngr.GetComponent<GameStateScript>().gameState==GameState.GameRunning)
		{
		//obtaining the updated speed value
		moveSpeed = gameMngr.GetComponent<ScoreManager>().speed;
		
		//Calling the function to move the object
		MoveObject();
		
		}
	}
	
	//Function to move the Object towards the player ship
	void MoveObject()
	{
		//Update the position of the object on every frame
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x,
			transform.position.y,-17),moveSpeed);
		
		//Checking whether the current object is beyond the Game Manager to destroy the object
		if(transform.position.z==-17f)
		{
			// Exact equality holds because MoveTowards returns the target itself once within one
			// step of it.
			DestroyTheObject();
			
		}
	}
	
	//Function to destroy the particular object
	void DestroyTheObject()
	{
		Destroy(gameObject);
	}
}
