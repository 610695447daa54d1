/*
 * Counts tagged vehicles and the player passing through this trigger. The entry that brings the
 * count to the current field size eliminates that entrant, and the count then restarts. An
 * eliminated vehicle is deactivated. An eliminated player has the engine stopped, sees a knockout
 * message, and is sent to a failed ending after ten seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckKnock : MonoBehaviour {

	public Text knock;
	int carsPassed;
	int carsInRace;
	int winorretry;
	GameObject[] AICars;

	public GameObject WinorFail;
	public Text WFText;

	void Start(){
		AICars = GameObject.FindGameObjectsWithTag("Vehicle");
	}
	void Update(){
		AICars = GameObject.FindGameObjectsWithTag("Vehicle");
		// Recounted every frame, so the target shrinks as vehicles are deactivated; with three
		// vehicles carsInRace is 4.
		carsInRace=AICars.Length+1;
	}

	/// <summary>
	/// Stores 0 under "winorretry", which EndingScreen shows as a failure with a retry button.
	/// </summary>
	void func(){
		AdsManager.Instance.ShowHeyzappadd();
		PlayerPrefs.SetInt("winorretry",0);
		Application.LoadLevel("EndingScreen");
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Vehicle" || other.gameObject.tag == "Player"){
			carsPassed++;
			// With three vehicles and the player, the fourth entry eliminates whoever made it.
			if(carsPassed==carsInRace){
				knock.text=carsPassed.ToString();
				if(other.gameObject.tag == "Vehicle"){
					other.gameObject.SetActive(false);
				}
				else if(other.gameObject.tag == "Player"){
					other.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
					WinorFail.SetActive(true);
					WFText.text = "YOU ARE KNOCKOUT";
					Invoke("func",10f);
				}
				carsPassed=0;
			}
		}
	}
}
