/*
 * Applies a pickup's or obstacle's effect, chosen by this object's tag, when the player enters its
 * trigger during tutorial or running play. Obstacles cost health unless the player is Invincible.
 * Aid boxes adjust health. Magnet and invisibility pickups set MainScript's state and start its
 * timer, but only while the player is Ordinary.
 */
using UnityEngine;

public class ObjectCollisionScript : MonoBehaviour {
	
	//variable to hold the value to decrease the player health on collision
	public int decreaseHealth;
	
	private GameObject gameMngr;
	private GameObject audioMngr;
	
	// Use this for initialization
	void Start () {
		gameMngr = GameObject.Find("GameManager");
		audioMngr = GameObject.Find("/GameObject/Main Camera/ManageAudio");
	}
	
	void OnTriggerEnter(Collider _collider)
	{
		if(gameMngr.GetComponent<GameStateScript>().gameState==GameState.GameTutorial||
			gameMngr.GetComponent<GameStateScript>().gameState==GameState.GameRunning)
		{	
			if(_collider.tag=="Player")
			{
				if(gameObject.tag=="Obstacle")
				{
					if(gameMngr.GetComponent<MainScript>()._state!=PlayerState.Invincible)
					{
						gameMngr.GetComponent<ScoreManager>().DecreaseHealth(decreaseHealth);
						// An obstacle hit while Invincible stays in place instead of being
						// destroyed.
						Destroy(gameObject);
					}
				}
				if(gameObject.tag=="Power")
				{
					audioMngr.GetComponent<Audiomanager>().AidBoxCollectSound();
					// Destroy takes effect at the end of the frame, so the health call below still
					// runs.
					Destroy(gameObject);
					gameMngr.GetComponent<ScoreManager>().DecreaseHealth(decreaseHealth);
				}
				if(gameObject.tag=="Magnet"&&gameMngr.GetComponent<MainScript>()._state==PlayerState.Ordinary)
				{
					audioMngr.GetComponent<Audiomanager>().MagnetPowerSound();
					Destroy(gameObject);
					gameMngr.GetComponent<MainScript>()._state=PlayerState.Magnetron;
					gameMngr.GetComponent<MainScript>().changeState();
				}
				if(gameObject.tag=="Invisible"&&gameMngr.GetComponent<MainScript>()._state==PlayerState.Ordinary)
				{
					audioMngr.GetComponent<Audiomanager>().InvisiblePowerSound();
					Destroy(gameObject);
					gameMngr.GetComponent<MainScript>()._state=PlayerState.Invincible;
					gameMngr.GetComponent<MainScript>().changeState();
				}
				
			}
	
		}
	
	
	}
}
