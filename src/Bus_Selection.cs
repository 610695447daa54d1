/*
 * Runs a four-bus selection screen. The left and right buttons move the active model one step
 * along the array. Each frame, Update shows the select button only if the shown bus is unlocked by
 * the stored "lockNumb" value. BusSelect saves the chosen index and swaps from the truck canvas to
 * the level canvas. The button click sound plays only while "SoundOnOff" is 0.
 */
using UnityEngine;

public class Bus_Selection : MonoBehaviour {
	/// <summary>
	/// Needs at least four entries. Exactly one should be active, and its index is the current
	/// choice.
	/// </summary>
	public GameObject[] bus;
	static int BusNumber;
	public AudioSource button;
	
	public GameObject Selectbutton;
	
	public Canvas LevelCanvas;	
	public Canvas TruckCanvas;
	
	// use for initizalization
	void Start () {	
		// Hidden until the first Update works out the unlock state of bus 0.
		Selectbutton.SetActive(false);
		bus[0].SetActive(true);
		bus[1].SetActive(false);
		bus[2].SetActive(false);
		bus[3].SetActive(false);
	}	
	// Left button Controller
	public void left(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		if(bus[0].activeInHierarchy){			
			bus[0].SetActive(false);
			bus[1].SetActive(true);
			bus[2].SetActive(false);
			bus[3].SetActive(false);
		}
		else if(bus[1].activeInHierarchy){
			bus[0].SetActive(false);
			bus[1].SetActive(false);
			bus[2].SetActive(true);
			bus[3].SetActive(false);
		}
		else if(bus[2].activeInHierarchy){
			bus[0].SetActive(false);
			bus[1].SetActive(false);
			bus[2].SetActive(false);
			bus[3].SetActive(true);
		}
		
	}
	/// <summary>
	/// Steps back (3→2→1→0). At index 0 nothing changes.
	/// </summary>
	public void Right(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		if(bus[1].activeInHierarchy){
			bus[0].SetActive(true);
			bus[1].SetActive(false);
			bus[2].SetActive(false);
			bus[3].SetActive(false);
		}
		else if(bus[2].activeInHierarchy){
			bus[0].SetActive(false);
			bus[1].SetActive(true);
			bus[2].SetActive(false);
			bus[3].SetActive(false);
		}
		else if(bus[3].activeInHierarchy){
			bus[0].SetActive(false);
			bus[1].SetActive(false);
			bus[2].SetActive(true);
			bus[3].SetActive(false);
		}
	}
	void Update () {
		
		if(bus[0].activeInHierarchy){
			Selectbutton.SetActive(true);
		}
		if(bus[1].activeInHierarchy){
			// Unlock thresholds are 4, 8 and 12 for buses 1, 2 and 3, and bus 0 is always
			// selectable. For example, lockNumb 6 shows the button for buses 0 and 1 only.
			if(PlayerPrefs.GetInt("lockNumb")>=4){
				Selectbutton.SetActive(true);			
			}
			else{
				Selectbutton.SetActive(false);
			}
		}
		if(bus[2].activeInHierarchy){
			if(PlayerPrefs.GetInt("lockNumb")>=8){
				Selectbutton.SetActive (true);
			}
			else{
				Selectbutton.SetActive(false);
			}
		}
		if(bus[3].activeInHierarchy){
			if(PlayerPrefs.GetInt("lockNumb")>=12){
				Selectbutton.SetActive (true);
			}
			else{
				Selectbutton.SetActive(false);
			}
		}
	}	
	/// <summary>
	/// The lock is not checked here, so this relies on Update having hidden the button for a locked
	/// bus.
	/// </summary>
	public void BusSelect(){	
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}		
		if(bus[0].activeInHierarchy){
			PlayerPrefs.SetInt("BusNumber",0);
			TruckCanvas.enabled=false;
			LevelCanvas.enabled=true;
			
		}
		if(bus[1].activeInHierarchy){
			PlayerPrefs.SetInt("BusNumber",1);
			TruckCanvas.enabled=false;
			LevelCanvas.enabled=true;
		}
		if(bus[2].activeInHierarchy){
			PlayerPrefs.SetInt("BusNumber",2);
			TruckCanvas.enabled=false;
			LevelCanvas.enabled=true;
			
		}
		if(bus[3].activeInHierarchy){
			PlayerPrefs.SetInt("BusNumber",3);
			TruckCanvas.enabled=false;
			LevelCanvas.enabled=true;
			
		}
	}
}
