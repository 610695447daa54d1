/*
 * Boost sets the rigidbody moving forward at 50 units per second and shows an indicator, which
 * func hides.
 */
using UnityEngine;

public class management : MonoBehaviour {
	public GameObject BoostShow;

	public void  Boost () {
		BoostShow.SetActive (true);
		gameObject.GetComponent<Rigidbody> ().velocity = transform.forward * 50;
		// Cancelling first makes a repeated boost restart the five-second timer.
		CancelInvoke ("func");
		Invoke ("func", 5f);
	}

	void func(){
		BoostShow.SetActive (false); 
	}
}
