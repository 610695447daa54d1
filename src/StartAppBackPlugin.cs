using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
				StartApp.StartAppWrapper.loadAd ();
		}

		// Update is called once per frame
		void Update () {
				// onBackPressed returns false when no ad is shown, and only then does the app
				// quit.
				if (Input.GetKeyUp (KeyCode.Escape))
						if (!StartApp.StartAppWrapper.onBackPressed (gameObject.name))
								exit ();
		}

		void exit ()
		{//runs if there isn't any ad to show
				Application.Quit ();
		}
}
