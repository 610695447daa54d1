/*
 * Sets up the results screen and handles its buttons. In Start, "winorretry" 0 shows the failed
 * image with a retry button, and 1 shows the complete image with a next button. Retry reloads the
 * track for "LevelNumber". Next returns to the play screen and raises the static levelbool. The
 * menu and escape paths also store 1 under "DestroyBackground" before leaving.
 */
using UnityEngine;

public class EndingScreen : MonoBehaviour {
	public GameObject tryBtn;
	public GameObject nextBtn;
	public GameObject imageFailed;
	public GameObject imageComplete;
	public GameObject loadImage;
	public AudioSource button;

	/// <summary>
	/// Static, so it keeps its value across scene loads. Only NextLevel sets it here.
	/// </summary>
	public static bool levelbool=false;
	// Use this for initialization
	void Start () {

		// Any other stored value leaves all four objects as the scene set them.
		if(PlayerPrefs.GetInt("winorretry")==0){
			tryBtn.SetActive(true);
			nextBtn.SetActive(false);
			imageFailed.SetActive(true);
			imageComplete.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("winorretry")==1){
			tryBtn.SetActive(false);
			nextBtn.SetActive(true);
			imageFailed.SetActive(false);
			imageComplete.SetActive(true);
		}
	}
	// update is called per frame
	void Update () {
		// Escape, also Unity's Android back key, is treated like leaving for the play screen.
		if(Input.GetKey("escape")){
			PlayerPrefs.SetInt("DestroyBackground",1);
			Application.LoadLevel("PlayScreen");
		}
	}
	/// <summary>
	/// Leaves through the "Loading" scene rather than straight to the play screen.
	/// </summary>
	public void MainMenu () {		
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		PlayerPrefs.SetInt("DestroyBackground",1);
		Application.LoadLevel("Loading");
		loadImage.SetActive(true);
	}
	public void TryAgain () {
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		LoadLevelTrack();
	}
	public void NextLevel () {		
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			button.Play();
		}
		PlayerPrefs.SetInt("DestroyBackground",1);
		Application.LoadLevel("PlayScreen");
		loadImage.SetActive(true);
		levelbool=true;
	}
	/// <summary>
	/// Levels cycle through four scenes in blocks of four. Levels 1, 5, 9 and 13 load Game1; 2, 6,
	/// 10 and 14 load Game2; 3, 7, 11 and 15 load Game3; 4, 8, 12 and 16 load Game5. So level 10
	/// loads Game2, and a level outside 1–16 loads nothing.
	/// </summary>
	void LoadLevelTrack(){
		if(PlayerPrefs.GetInt("LevelNumber")==1){
			Application.LoadLevel("Game1");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==2){
			Application.LoadLevel("Game2");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==3){
			Application.LoadLevel("Game3");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==4){
			Application.LoadLevel("Game5");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==5){
			Application.LoadLevel("Game1");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==6){
			Application.LoadLevel("Game2");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==7){
			Application.LoadLevel("Game3");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==8){
			Application.LoadLevel("Game5");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==9){
			Application.LoadLevel("Game1");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==10){
			Application.LoadLevel("Game2");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==11){
			Application.LoadLevel("Game3");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==12){
			Application.LoadLevel("Game5");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==13){
			Application.LoadLevel("Game1");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==14){
			Application.LoadLevel("Game2");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==15){
			Application.LoadLevel("Game3");
		}
		else if(PlayerPrefs.GetInt("LevelNumber")==16){
			Application.LoadLevel("Game5");
		}
	}
	/// <summary>
	/// Opens a store listing outside the game through the platform's URL handler.
	/// </summary>
	public void Army(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.army.truck.driver");
	}
	public void Bus(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.city.bus.sim");
	}
}
