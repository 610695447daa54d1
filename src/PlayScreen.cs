/*
 * Runs the title scene as a set of canvases (start, truck selection, level selection, quit prompt,
 * loading), where each button handler hides one canvas and shows the next, along with a sound
 * toggle saved in PlayerPrefs. Start chooses the entry canvas: when EndingScreen.levelbool is set
 * it opens level selection directly and clears the flag, so the next visit starts normally. Escape
 * hides every canvas and shows the quit prompt, and its No button goes back to the start canvas.
 */
using UnityEngine;

public class PlayScreen : MonoBehaviour {
	public Canvas StartCanvas;
	public Canvas LevelCanvas;
	public Canvas QuitCanvas;
	public Canvas LoadingCanvas;
	public Canvas TruckCanvas;
	static  int SoundOnOff;
	public AudioSource button;
	public GameObject soundon,soundoff;
	// Use this for initialization
	void Start () {
		SoundOnOff = 0;
		// GetInt returns 0 for a missing key, so on a first run this stores 0 and the sound-on
		// icon is shown.
		PlayerPrefs.SetInt("SoundOnOff",PlayerPrefs.GetInt("SoundOnOff")); 
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			soundon.SetActive(true);
			soundoff.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("SoundOnOff")==1){
			soundon.SetActive(false);
			soundoff.SetActive(true);
		}

		// In this branch only LevelCanvas is changed; the other canvases keep the enabled state
		// the scene gives them.
		if (EndingScreen.levelbool == true) {
			LevelCanvas.enabled = true;
			EndingScreen.levelbool = false;
		} else {
			LoadingCanvas.enabled = true;
			StartCanvas.enabled = false;
			LevelCanvas.enabled = false;
			QuitCanvas.enabled = false;
			TruckCanvas.enabled = false; 
			// This runs within the same call, so the loading canvas is hidden again before a frame
			// is drawn with it.
			ShowStartCanvas();
	
		}
	}

	void Update(){
		if(Input.GetKey("escape")) {
			LoadingCanvas.enabled = false;
			StartCanvas.enabled = false;
			LevelCanvas.enabled = false;
			TruckCanvas.enabled = false; 
			QuitCanvas.enabled = true;
		}
	}

	void ShowStartCanvas(){
		LoadingCanvas.enabled = false;
		StartCanvas.enabled= true;    
	}

	public void YesBtn(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		Application.Quit();
	}

	public void NoBtn(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		QuitCanvas.enabled = false;
		StartCanvas.enabled = true;

	}

	/// <summary>
	/// Navigation runs start → truck selection; LevelbackBtn returns from levels to trucks and
	/// TruckbackBtn from trucks to start.
	/// </summary>
	public void play(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		StartCanvas.enabled = false;
		TruckCanvas.enabled = true;
	}

	public void LevelbackBtn(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		TruckCanvas.enabled = true;
		LevelCanvas.enabled = false;
	}

	public void TruckbackBtn(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		StartCanvas.enabled = true;
		TruckCanvas.enabled = false;
	}

	public void Rate(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.traffic.racing.free.apps");

	}

	public void MoreGames(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	/// <summary>
	/// Toggles the pref: at 0 it plays the click, then stores 1 and shows the muted icon; at 1 it
	/// stores 0 with no click. Other values change nothing.
	/// </summary>
	public void soud(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
			soundon.SetActive(false);
			soundoff.SetActive(true);
			PlayerPrefs.SetInt("SoundOnOff",1);
		}
			else if(PlayerPrefs.GetInt("SoundOnOff")==1){
			soundon.SetActive(true);
			soundoff.SetActive(false);
			PlayerPrefs.SetInt("SoundOnOff",0);
		}
	}

	public void Prado(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.offroad.drive.extreme.race.free.apps");
	}



}
