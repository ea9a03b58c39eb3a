/*
 * Shows a spinning sphere around the player that tells which power is active, reading the player
 * state from the game manager each frame.
 */
using UnityEngine;

public class PowerViewScript : MonoBehaviour {
	
	GameObject gameMngr;
	float _scale;
	
	// texture for switch on
	public Texture[] _sphereTex = new Texture[2];

	// Use this for initialization
	void Start () {
	
		_scale = 2.5f;
		gameMngr = GameObject.Find("GameManager");
		// The sphere is hidden until a power state turns it on.
		renderer.enabled = false;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	// Nothing changes outside the tutorial and running states, so the sphere keeps whatever
	// visibility it had last.
	if ((gameMngr.GetComponent<GameStateScript>().gameState == GameState.GameTutorial) || (gameMngr.GetComponent<GameStateScript>().gameState == GameState.GameRunning)) 
	{

		// we need to rotate the sphere now
		transform.Rotate(Vector3.up * 10.0f);
		transform.localScale = new Vector3(_scale,_scale,_scale);
		
		if (gameMngr.GetComponent<MainScript>()._state == PlayerState.Ordinary)
		{
			renderer.enabled = false;
		}

		if (gameMngr.GetComponent<MainScript>()._state == PlayerState.Invincible)
		{
			renderer.enabled = true;
			// Invincible uses the second texture and Magnetron the first; Ordinary hides the
			// sphere.
			renderer.material.SetTexture("_MainTex", _sphereTex[1]);
		}
		
		if (gameMngr.GetComponent<MainScript>()._state == PlayerState.Magnetron)
		{
			renderer.enabled = true;
			renderer.material.SetTexture("_MainTex", _sphereTex[0]);	
			
		}
	  }
	}
}
