/*
 * Runs the pre-race intro. It waits for the camera's intro animation to finish, hands the camera
 * to RCCCarCamera, plays a countdown and then releases the cars. Start caches the AI vehicles,
 * Update polls the Animator each frame, and StartingGame shows the countdown, frees the
 * Rigidbodies and finally destroys this component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GoAnim : MonoBehaviour {
	public GameObject startGamePanel;
	public Image img;
	public Sprite img1, img2, img3, imggo;
	public GameObject StartImage;
	/// <summary>
	/// Filled once in Start. FindGameObjectsWithTag returns only active objects, so a Vehicle that
	/// is inactive at that moment is never released.
	/// </summary>
	GameObject[] AICars;
	// Use this for initialization


	void Start ()
	{
		AICars = GameObject.FindGameObjectsWithTag ("Vehicle");
	}

	// Update is called once per frame
	void Update ()
	{
		
		// Levels share an intro state by position in their block of four: 1, 5, 9 and 13 use
		// camera; the second levels use Game2Cam, the third game3Cam and the fourth game4cam. For
		// example, level 7 waits until layer 0 leaves game3Cam. Levels outside 1 to 16 never start
		// the countdown.
		if (PlayerPrefs.GetInt ("LevelNumber") == 1||PlayerPrefs.GetInt ("LevelNumber") == 5 || PlayerPrefs.GetInt ("LevelNumber") == 9 || PlayerPrefs.GetInt ("LevelNumber") == 13) 
		{
			if (!gameObject.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("camera")) 
			{
				if (!this.gameObject.GetComponent<RCCCarCamera> ().isActiveAndEnabled) 
				{
					// Enabling RCCCarCamera makes the check above fail on later frames, so
					// StartingGame starts only once.
					this.gameObject.GetComponent<RCCCarCamera>().enabled = true;
					this.gameObject.GetComponent<Animator> ().enabled = false;
					StartCoroutine ("StartingGame");
				}
			}
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 2 || PlayerPrefs.GetInt ("LevelNumber") == 6 || PlayerPrefs.GetInt ("LevelNumber") == 10 || PlayerPrefs.GetInt ("LevelNumber") == 14) 
		{
			if (!gameObject.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Game2Cam")) 
			{
				if (!this.gameObject.GetComponent<RCCCarCamera> ().isActiveAndEnabled) 
				{
					this.gameObject.GetComponent<RCCCarCamera>().enabled = true;
					this.gameObject.GetComponent<Animator> ().enabled = false;
					StartCoroutine ("StartingGame");
				}
			}
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 3 || PlayerPrefs.GetInt ("LevelNumber") == 7 || PlayerPrefs.GetInt ("LevelNumber") == 11|| PlayerPrefs.GetInt ("LevelNumber") == 15) 
		{
			if (!gameObject.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("game3Cam")) 
			{
				if (!this.gameObject.GetComponent<RCCCarCamera> ().isActiveAndEnabled) 
				{
					this.gameObject.GetComponent<RCCCarCamera>().enabled = true;
					this.gameObject.GetComponent<Animator> ().enabled = false;
					StartCoroutine ("StartingGame");
				}
			}
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 4 || PlayerPrefs.GetInt ("LevelNumber") == 8 || PlayerPrefs.GetInt ("LevelNumber") == 12||PlayerPrefs.GetInt ("LevelNumber") == 16) 
		{
			if (!gameObject.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("game4cam")) 
			{
				if (!this.gameObject.GetComponent<RCCCarCamera>().isActiveAndEnabled) 
				{
					this.gameObject.GetComponent<RCCCarCamera>().enabled = true;
					this.gameObject.GetComponent<Animator>().enabled = false;
					StartCoroutine ("StartingGame");
				}
			}
		}
	}

	IEnumerator StartingGame()
	{
		print ("......................................   emterd");
		StartImage.SetActive (true);
		// Each step lasts one second, so the sprites change at 1, 2, 3 and 4 s and the panel
		// closes at 5 s.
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
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		for (int i = 0; i < AICars.Length; i++) 
		{
			AICars [i].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		}
		// Three seconds after the release, the first active object tagged Collide, if there is
		// one, is hidden.
		yield return new WaitForSeconds (3f);
		if (GameObject.FindGameObjectWithTag ("Collide")) 
		{
			GameObject.FindGameObjectWithTag ("Collide").SetActive (false);
		}
		// Removing this component stops Update for the rest of the scene.
		Destroy (this.gameObject.GetComponent<GoAnim> ());
	}
}
