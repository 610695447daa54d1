/*
 * Configures the race scene once at startup from two saved PlayerPrefs integers. The bus choice
 * activates one of four car objects. The level number picks the mode objects: lap or knockout,
 * with the checkpoints shown only in knockout. It also picks the lighting: a White skybox with
 * both lights on, or a Black skybox with both lights off. All of the work happens in Start, so
 * changing the saved values later has no effect until the scene loads again.
 */
using UnityEngine;

public class GameManagement : MonoBehaviour
{
    /// <summary>
    /// Only elements 0, 1 and 2 are used, and every level from 1 to 16 sets all three, so the array
    /// needs at least three entries or Start throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] checkpoint;
    /// <summary>
    /// Black becomes the skybox for levels 9 to 16 and White for levels 1 to 8.
    /// </summary>
    public Material Black;
    public Material White;

	/// <summary>
	/// Both lights are always switched together: enabled in levels 1 to 8 and disabled in levels 9
	/// to 16.
	/// </summary>
	public Light lt;
	public Light lt2;

	/// <summary>
	/// When BusNumber is 0 to 3, exactly one of these four is left active. Any other saved value
	/// leaves all four as the scene had them.
	/// </summary>
	public GameObject CarRed;
	public GameObject CarBlue;
	public GameObject CarLightBlue;
	public GameObject CarGreen;
	/// <summary>
	/// lap and knockout are always set opposite each other. Knockout levels (1 to 4 and 9 to 12)
	/// also show the checkpoints, while lap levels (5 to 8 and 13 to 16) hide them.
	/// </summary>
	public GameObject lap;
	public GameObject knockout;




    void Awake()
    {
        
    }
	// Use this for initialization
	void Start () 
	{
		print ("Bus Number "+PlayerPrefs.GetInt ("BusNumber"));
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved choice the blue car is
		// shown. The order is 0 blue, 1 light blue, 2 red and 3 green.
		if (PlayerPrefs.GetInt ("BusNumber") == 0) 
		{
			CarBlue.SetActive (true);
			CarLightBlue.SetActive (false);
			CarRed.SetActive (false);
			CarGreen.SetActive (false);
		} 
		else if (PlayerPrefs.GetInt ("BusNumber") == 1) 
		{
			CarBlue.SetActive (false);
			CarLightBlue.SetActive (true);
			CarRed.SetActive (false);
			CarGreen.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("BusNumber") == 2) 
		{
			CarBlue.SetActive (false);
			CarLightBlue.SetActive (false);
			CarRed.SetActive (true);
			CarGreen.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("BusNumber") == 3) 
		{
			CarBlue.SetActive (false);
			CarLightBlue.SetActive (false);
			CarRed.SetActive (false);
			CarGreen.SetActive (true);
		}
		print ("Level Number "+PlayerPrefs.GetInt ("LevelNumber"));
		// Levels come in four blocks of four: 1 to 4 White knockout, 5 to 8 White lap, 9 to 12
		// Black knockout and 13 to 16 Black lap. For example, level 10 turns knockout and the
		// checkpoints on and lap off, sets the Black skybox and disables both lights. A missing
		// key reads as 0 and, like any value outside 1 to 16, matches no branch, so nothing is
		// changed.
		if (PlayerPrefs.GetInt ("LevelNumber") == 1) 
		{
			lap.SetActive (false);
			knockout.SetActive (true);
			RenderSettings.skybox = White;
			lt.enabled = true;
			lt2.enabled = true;
			checkpoint [0].SetActive (true);
			checkpoint [1].SetActive (true);
			checkpoint [2].SetActive (true);
		} 
		else if (PlayerPrefs.GetInt ("LevelNumber") == 2) 
		{
			lap.SetActive (false);
			knockout.SetActive (true);
			RenderSettings.skybox = White;
			lt.enabled = true;
			lt2.enabled = true;
			checkpoint [0].SetActive (true);
			checkpoint [1].SetActive (true);
			checkpoint [2].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 3) 
		{
			lap.SetActive (false);
			knockout.SetActive (true);
			RenderSettings.skybox = White;
			lt.enabled = true;
			lt2.enabled = true;
			checkpoint [0].SetActive (true);
			checkpoint [1].SetActive (true);
			checkpoint [2].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 4) 
		{
			lap.SetActive (false);
			knockout.SetActive (true);
			RenderSettings.skybox = White;
			lt.enabled = true;
			lt2.enabled = true;
			checkpoint [0].SetActive (true);
			checkpoint [1].SetActive (true);
			checkpoint [2].SetActive (true);
		}


		else if (PlayerPrefs.GetInt ("LevelNumber") == 5) 
		{
			lap.SetActive (true);
			knockout.SetActive (false);
			RenderSettings.skybox = White;
			lt.enabled = true;
			lt2.enabled = true;
			checkpoint [0].SetActive (false);
			checkpoint [1].SetActive (false);
			checkpoint [2].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 6) 
		{
			lap.SetActive (true);
			knockout.SetActive (false);
			RenderSettings.skybox = White;
			lt.enabled = true;
			lt2.enabled = true;
			checkpoint [0].SetActive (false);
			checkpoint [1].SetActive (false);
			checkpoint [2].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 7) 
		{
			lap.SetActive (true);
			knockout.SetActive (false);
			RenderSettings.skybox = White;
			lt.enabled = true;
			lt2.enabled = true;
			checkpoint [0].SetActive (false);
			checkpoint [1].SetActive (false);
			checkpoint [2].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 8) 
		{
			lap.SetActive (true);
			knockout.SetActive (false);
			RenderSettings.skybox = White;
			lt.enabled = true;
			lt2.enabled = true;
			checkpoint [0].SetActive (false);
			checkpoint [1].SetActive (false);
			checkpoint [2].SetActive (false);
		}



		else if (PlayerPrefs.GetInt ("LevelNumber") == 9) 
		{
			// From level 9 on, the skybox turns Black and both lights go off; the rest matches
			// levels 1 to 4.
			lap.SetActive (false);
			knockout.SetActive (true);
			RenderSettings.skybox = Black;
			lt.enabled = false;
			lt2.enabled = false;
			checkpoint [0].SetActive (true);
			checkpoint [1].SetActive (true);
			checkpoint [2].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 10) 
		{
			lap.SetActive (false);
			knockout.SetActive (true);
			RenderSettings.skybox = Black;
			lt.enabled = false;
			lt2.enabled = false;
			checkpoint [0].SetActive (true);
			checkpoint [1].SetActive (true);
			checkpoint [2].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 11) 
		{
			lap.SetActive (false);
			knockout.SetActive (true);
			RenderSettings.skybox = Black;
			lt.enabled = false;
			lt2.enabled = false;
			checkpoint [0].SetActive (true);
			checkpoint [1].SetActive (true);
			checkpoint [2].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 12) 
		{
			lap.SetActive (false);
			knockout.SetActive (true);
			RenderSettings.skybox = Black;
			lt.enabled = false;
			lt2.enabled = false;
			checkpoint [0].SetActive (true);
			checkpoint [1].SetActive (true);
			checkpoint [2].SetActive (true);
		}


		else if (PlayerPrefs.GetInt ("LevelNumber") == 13) 
		{
			// Uses the same lap setup as levels 5 to 8, but with the Black skybox and the lights
			// off.
			lap.SetActive (true);
			knockout.SetActive (false);
			RenderSettings.skybox = Black;
			lt.enabled = false;
			lt2.enabled = false;
			checkpoint [0].SetActive (false);
			checkpoint [1].SetActive (false);
			checkpoint [2].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 14) 
		{
			lap.SetActive (true);
			knockout.SetActive (false);
			RenderSettings.skybox = Black;
			lt.enabled = false;
			lt2.enabled = false;
			checkpoint [0].SetActive (false);
			checkpoint [1].SetActive (false);
			checkpoint [2].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 15) 
		{
			lap.SetActive (true);
			knockout.SetActive (false);
			RenderSettings.skybox = Black;
			lt.enabled = false;
			lt2.enabled = false;
			checkpoint [0].SetActive (false);
			checkpoint [1].SetActive (false);
			checkpoint [2].SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 16) 
		{
			lap.SetActive (true);
			knockout.SetActive (false);
			RenderSettings.skybox = Black;
			lt.enabled = false;
			lt2.enabled = false;
			checkpoint [0].SetActive (false);
			checkpoint [1].SetActive (false);
			checkpoint [2].SetActive (false);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
		
}
