/*
 * Drives the in-race pause and quit menus by switching canvases on and off, freezing or restoring
 * Time.timeScale, and loading scenes. Each button handler plays the click sound only while the
 * "SoundOnOff" pref is 0, the value PlayScreen's toggle uses for sound on. Handlers that leave the
 * scene first set timeScale back to 1, because Time.timeScale is global and would otherwise stay
 * frozen in the next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseSetting : MonoBehaviour {

	public Canvas RCCCanvas;
	public Canvas pauseCanvas;
	public Canvas QuitCanvas;
	public AudioSource button;

	// Use this for initialization
	void Start () {
		// Every canvas starts disabled; the race controls are shown from the start.
		RCCCanvas.enabled = true;
	}

	void Update(){
		// GetKey is true on every frame the key is held, so this keeps re-applying while Escape is
		// down; it leaves the pause canvas as it is, so both menus can be shown together.
		if(Input.GetKey("escape")){
			Time.timeScale=0;
			QuitCanvas.enabled = true;
		}
	}

	public  void pause () {
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		Time.timeScale = 0f;
		RCCCanvas.enabled = false;
		pauseCanvas.enabled = true;
		// An ad is requested from the AdsManager singleton each time the pause menu opens.
		AdsManager.Instance.ShowUnityAdd();
	}

	public void Restart(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		Time.timeScale = 1f;
		// Reloads the current scene by its index, with time already running again.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Resume(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		Time.timeScale=1f;
		RCCCanvas.enabled = true;
		pauseCanvas.enabled= false;
	}

	public void MainMenu(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		Time.timeScale = 1f;
		PlayerPrefs.SetInt ("DestroyBackground", 1);
		Application.LoadLevel("Loading");
	
	}

	public void YesBtn(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		Time.timeScale = 1f;
		PlayerPrefs.SetInt ("DestroyBackground", 1);
		Application.LoadLevel("PlayScreen");
	}

	public void NoBtn(){
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		// Escape set timeScale to 0, so dismissing the quit prompt restores it, unless the pause
		// menu is still shown.
		Time.timeScale = pauseCanvas.enabled ? 0f : 1f;
		QuitCanvas.enabled  = false;

	}

	public void parking(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.classic.ultimate.car.parking.free.apps");
	}

	public void TaxiCity(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.yellow.taxi.driving.modern.free.apps");
	}
}
