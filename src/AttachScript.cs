/*
 * On start, reparents this object under the scene object named GameObject.
 */
using UnityEngine;

public class AttachScript : MonoBehaviour {


	private GameObject _birdie;
	// Use this for initialization
	void Start () {
		_birdie = GameObject.Find("GameObject");
		transform.parent = _birdie.transform;
	}
}
