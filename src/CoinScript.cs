/*
 * Moves a coin while the game is in tutorial or running state. Under the player's Magnetron power
 * it is pulled toward the player. Once the player touches it, it flies to the CoinCollector
 * object, and that contact destroys it.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
	
	private CoinState coinState;
	private GameObject gameMngr;
	private GameObject _birdie;
	private GameObject _coinCollect;
	// Use this for initialization
	void Start () {
		coinState = CoinState.Normal;
		gameMngr = GameObject.Find("GameManager");
		_birdie = GameObject.FindWithTag("Player");	
		_coinCollect = GameObject.Find("/GameObject/CoinCollector");
	}
	
	// Update is called once per frame
	void Update () {
		if(gameMngr.GetComponent<GameStateScript>().gameState==GameState.GameTutorial||
			gameMngr.GetComponent<GameStateScript>().gameState==GameState.GameRunning)
		{
		MoveObject();
		
		}
	}
	void MoveObject()
	{
		
		// The magnet pull stops once the coin is heading to the collector, so the two targets
		// never compete; each frame moves it at most one unit.
		if(gameMngr.GetComponent<MainScript>()._state==PlayerState.Magnetron&&coinState!=CoinState.MoveTowardsGUI)
		{
			transform.position = Vector3.MoveTowards(transform.position,_birdie.transform.position,1);
		}
		
		if(coinState==CoinState.MoveTowardsGUI)
		{
			transform.localScale = Vector3.one;
			transform.position =Vector3.MoveTowards(transform.position,_coinCollect.transform.position,0.7f);
		}
	
	}
	void DestroyTheObject(){
		Destroy(gameObject);
	}

	void OnTriggerEnter(Collider _collider)
	{
		
		if(gameMngr.GetComponent<GameStateScript>().gameState==GameState.GameTutorial||
			gameMngr.GetComponent<GameStateScript>().gameState==GameState.GameRunning)
		{
			if(_collider.tag=="Player")
			{
				coinState = CoinState.MoveTowardsGUI;
				// Detaching lets the coin move by its own world position, free of any parent
				// transform.
				transform.parent=null;
			}
			
			if(_collider.name=="CoinCollector")
			{
				Destroy(gameObject);
			}
		}
		
	}
}
