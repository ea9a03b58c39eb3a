using UnityEngine;

/// <summary>
/// Spawner that moves toward -z at the ScoreManager speed and, once past z -20, jumps back to z 260
/// and spawns a new object at its position.
/// </summary>
public class CreateAndMoveEmptyScript : MonoBehaviour {
	
	// Creation of array of prefabs
	public GameObject[] prefabObj = new GameObject[4];
	public GameObject[] prefabObjCoin= new GameObject[5];
	public GameObject[]	bonusPrefab = new GameObject[3];

	//Variable that holds the initial position when creating a new Object
	private Vector3 initialPos;
	
	//Object referring to the Game Manager
	private GameObject gameMngr;
	
	//Variable for the speed of the objects
	private float speedValue;
	
	//Variable holding the number of empty health Aid Boxes to be created
	public int showHealthAidBox;

	// Use this for initialization
	void Start () {
		
		// Counts the bonus picks made while a power is active and health is under 30, up to 3.
		showHealthAidBox =0;
		
		//Referring to the Game Manager
		gameMngr = GameObject.Find("GameManager");
		
		//getting the current position of the Empty object
		initialPos = transform.position;
		
		//Calling the function to generate the Obstacles
		GenerateObstacles();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	//Checking if the game has started
	if(gameMngr.GetComponent<GameStateScript>().gameState==GameState.GameRunning)
	{
		MoveObject();
	}
	if(gameMngr.GetComponent<GameStateScript>().gameState==GameState.GameTutorial)
	{
		MoveObjectTutorial();
	}
	}
	
	
	//Function to move the Object towards the player ship
	void MoveObject()
	{
		// Speed is a per-frame step, not scaled by deltaTime, so movement depends on frame rate.
		speedValue = gameMngr.GetComponent<ScoreManager>().speed;
		
		//Updating the position of the objects
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x,
			transform.position.y,-50),speedValue);
		
		//checking the position of the object to reset and regenerate objects
		if(transform.position.z<-20)
		{
			// The target z of -50 lies past this -20 line, so MoveTowards never stops the spawner
			// short of a reset.
			ResetObject();
			
		}
	}
	
	//Function to move the Object towards the player ship used in the Tutorial mode
	void MoveObjectTutorial()
	{
		speedValue = gameMngr.GetComponent<ScoreManager>().speed;
		
		//Updating the position of the objects
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x,
			transform.position.y,-50),speedValue);
		
		//checking the position of the object to reset and regenerate objects
		if(transform.position.z<-20)
		{
			// The tutorial resets the same way but only ever spawns obstacles.
			ResetObjectTutorial();
			
		}
	}
	
	void ResetObject()
	{
		// Keeps the starting x and y; z 260 puts the next object far ahead of the player.
		transform.position = new Vector3(initialPos.x,initialPos.y,260);
		
		//Calling the function to select which object has to be generated
		SelectObject();

	}
	void ResetObjectTutorial()
	{
		transform.position = new Vector3(initialPos.x,initialPos.y,260);
		
		//Calling the function to select which object has to be generated
		SelectObjectTutorial();

	}
	
	/// <summary>
	/// Range(0,100) yields 0 to 99: 0-39 obstacle, 40-79 coin group, 80-99 bonus.
	/// </summary>
	void SelectObject()
	{
		//Generating the random variable to either generate the next obstacle or the coin or one of the bonus
		int randNumber = Random.Range(0,100);
		//40% chance of generating the obstacle
		if(randNumber<40)
		{
			GenerateObstacles();
		}
		//40% chance of generating the coins or the coin bonus
		if(randNumber>=40&&randNumber<80)
		{
			GenerateCoinBonusObjects();
		}
		//20%chance of generating the the bonus objects
		if(randNumber>=80)
		{
			GenerateBonusObjects();
		}
	}
	
	void SelectObjectTutorial()
	{
		GenerateObstacles();
	}
	
	void GenerateObstacles()
	{
		//Generating the Obstacles from the list and setting the position at the top
		int randNumberObj = Random.Range(0,4);
		// Integer Range(0,4) excludes 4, so indices 0-3 cover all four slots; the roll about z is
		// a whole angle from 0 to 179 degrees.
		Instantiate(prefabObj[randNumberObj],transform.position,Quaternion.AngleAxis(Random.Range(0,180),Vector3.forward));	
	}
	void GenerateCoinBonusObjects()
	{
		//Generating the succession of Coins and bonus coins randomly and setting the position at the top
		int randNumberObj = Random.Range(0,5);
		// Indices 0-4 must match the five coin prefab slots.
		Instantiate(prefabObjCoin[randNumberObj],transform.position,Quaternion.AngleAxis(Random.Range(0,180),Vector3.forward));	
	}
	void GenerateBonusObjects()
	{
		//Generating the Bonus objects from the list
		int randNumberNum;
		// With a power active, bonus index 2 is always spawned; only in the ordinary state are all
		// three bonuses equally likely.
		if(gameMngr.GetComponent<MainScript>()._state!=PlayerState.Ordinary)
		{
			if(showHealthAidBox<3&&(gameMngr.GetComponent<ScoreManager>().playerHealth<30))
			{
				showHealthAidBox++;
				randNumberNum = 2;
			}
			else
			{
				randNumberNum = 2;
			}
		}
		else
		{
			 randNumberNum = Random.Range(0,3);
		}
		Instantiate(bonusPrefab[randNumberNum],transform.position,Quaternion.AngleAxis(Random.Range(0,180),Vector3.forward));	
	}
	
}
