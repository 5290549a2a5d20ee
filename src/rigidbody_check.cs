using UnityEngine;

/// <summary>
/// Sets the Player rigidbody mass to 1000 one second after Awake or enable, and back to 1300 on
/// disable.
/// </summary>
public class rigidbody_check : MonoBehaviour {

	GameObject Player;

	// Use this for initialization
	void Awake () {
		
		Invoke("Find_tag",1.0f);
	}



	void OnEnable () {

		Invoke("Find_tag",1.0f);

	}

	void Find_tag () {

		Player = GameObject.FindGameObjectWithTag ("Player");
		Player.GetComponent<Rigidbody> ().mass = 1000;

	}

	void OnDisable () {

		CancelInvoke("Find_tag");
		if (Player != null)
			Player.GetComponent<Rigidbody> ().mass = 1300;

	}

	// Update is called once per frame
	void Update () {
	
	}
}
