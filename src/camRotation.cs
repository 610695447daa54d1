using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Orbits the camera around the player, then runs a five-second countdown before releasing the
/// player and the AI cars.
/// </summary>
public class camRotation : MonoBehaviour {
 
	private GameObject target;
	private GameObject[] AICars;
	public GameObject startGamePanel;
	public Image img;
 	public  Sprite img1, img2, img3, imggo;
	public GameObject StartImage;
	/// <summary>
	/// Orbit speed in degrees per second; 15 gives one full circle every 24 seconds.
	/// </summary>
	public float ang = 15;

	void Start(){
		target = GameObject.FindGameObjectWithTag ("Player"); 
		StartImage.SetActive (false);
		GetComponent<RCCCarCamera> ().enabled = false; 
		 AICars= GameObject.FindGameObjectsWithTag ("Vehicle"); 
		// RccActive turns the car camera back on and starts the countdown, while Update keeps
		// orbiting until this component is removed.
		Invoke ("RccActive",0);
	}

	void Update () {
		transform.RotateAround(target.transform.position, -Vector3.up, Time.deltaTime*ang);
		transform.LookAt(target.transform.position);
	}

	void RccActive(){
		GetComponent<RCCCarCamera> ().enabled = true;  
		StartCoroutine ("StartingGame");
	}

	IEnumerator StartingGame(){
		print ("......................................   emterd");
		StartImage.SetActive (true); 
		// Timeline: the start image appears at 0 s, img1 at 1 s, img2 at 2 s, img3 at 3 s and
		// imggo at 4 s, with release at 5 s. WaitForSeconds uses scaled time, so a timeScale of 0
		// stalls it.
		yield return new WaitForSeconds (1f);
		img.sprite = img1;
		yield return new WaitForSeconds (1f);
		img.sprite = img2;
		yield return new WaitForSeconds (1f);
		img.sprite = img3;
		yield return new WaitForSeconds (1f);
		img.sprite = imggo;
		yield return new WaitForSeconds (1f);
		startGamePanel.SetActive (false); 
		target.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		// FindGameObjectWithTag only finds active objects, so at most one "Collide" object is
		// disabled here.
		if (GameObject.FindGameObjectWithTag ("Collide")) 
		{
			GameObject.FindGameObjectWithTag ("Collide").SetActive (false);
		}
		for (int i = 0; i < AICars.Length; i++) {

			AICars [i].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;



		}
		// Removing the component ends the Update orbit and leaves RCCCarCamera in charge of the
		// view.
		Destroy (gameObject.GetComponent<camRotation> ());
	}

}
