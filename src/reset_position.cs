/*
 * Restores the object to its starting local pose whenever it is disabled. It also raises a shared
 * flag when an object tagged Player_Collider collides with or enters it.
 */
using UnityEngine;

public class reset_position : MonoBehaviour {

	private Vector3 pos;
	private Quaternion rot;

	/// <summary>
	/// Shared by every instance: enabling any one of them clears it, and a hit by the player on any
	/// of them sets it.
	/// </summary>
	static public bool cones_got_hit;

	// Use this for initialization
	void Start () {

		pos = transform.localPosition;
		rot = transform.localRotation; 
	
	}

	void OnEnable () {

		cones_got_hit = false;

	}

	void OnDisable () {

		transform.localPosition = pos;
		transform.localRotation = rot;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision other) {
		
		if (other.gameObject.tag == "Player_Collider") {

			cones_got_hit = true;
			
		}

	}

	void OnTriggerEnter (Collider other) {
		
		if (other.gameObject.tag == "Player_Collider") {
			
			cones_got_hit = true;
			
		}
		
	}
}
