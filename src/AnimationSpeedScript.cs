using UnityEngine;

public class AnimationSpeedScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Plays the clip named "Take 001" at one fifth of normal speed.
		animation["Take 001"].speed = 0.2f;
	}
}
