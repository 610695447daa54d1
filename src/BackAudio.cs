using UnityEngine;

/// <summary>
/// Plays or stops its AudioSource each frame to match the saved SoundOnOff setting.
/// </summary>
public class BackAudio : MonoBehaviour {
	AudioSource au;
	static int DestroyBackground;

	// Use this for initialization
	void Start () {
	      
		au = GetComponent<AudioSource>();
	}
	// Update is called once per frame
	void Update () {

		// Polled every frame, so a change to the SoundOnOff preference starts or stops the music
		// without a scene reload; 0 means on, 1 off.
		if(PlayerPrefs.GetInt("SoundOnOff")==0){
			au.playOnAwake=true;
			if(!au.isPlaying){
				au.Play();
			}
		}
		else if(PlayerPrefs.GetInt("SoundOnOff")==1){
			au.playOnAwake=false;
			au.Stop();
		}
	}
}
