/*
 * Runs the level-select screen: at start it unlocks level buttons up to the highest level reached,
 * and each LevelN handler stores the chosen level and loads its scene. The LevelNumber preference
 * written here is what LapPosition later reads for the lap display, the end-of-race branch and the
 * next unlock. Each handler plays the button sound only when SoundOnOff is 0, and enables the
 * loading canvas before the load call.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSetting : MonoBehaviour {
	

	int LevelNumber;
	int lockNumb;
	public GameObject[] btn;
	public GameObject[] loc;

	public AudioSource button;
    public Canvas loading;
    
	
	void Start() {

		// lockNumb only rises: it is raised to LevelNumber when lower and never lowered here.
		if(PlayerPrefs.GetInt("lockNumb") < PlayerPrefs.GetInt("LevelNumber"))
		{
			PlayerPrefs.SetInt("lockNumb", PlayerPrefs.GetInt("LevelNumber"));
		}
		
		
		// Unlocks lockNumb minus one entries from the front of btn and loc, so both arrays need at
		// least that many. Example: lockNumb 4 makes btn[0] to btn[2] interactable and hides
		// loc[0] to loc[2]; lockNumb 0 or 1 unlocks none.
		for(int i=0; i < PlayerPrefs.GetInt("lockNumb")-1; i++)
		{
			btn[i].GetComponent<Button>().interactable = true;
			loc[i].SetActive(false);
		}
		
	}
	
	void Update () {

	}

	/// <summary>
	/// Levels cycle through four scenes: 1, 5, 9 and 13 load Game1; 2, 6, 10 and 14 load Game2; 3,
	/// 7, 11 and 15 load Game3; 4, 8, 12 and 16 load Game5.
	/// </summary>
	public void Level1()
	{	
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}

		// Stored before the load call, so code that runs after the load reads the chosen level.
		PlayerPrefs.SetInt("LevelNumber",1);
        loading.enabled = true;
        Application.LoadLevel("Game1");
	}

	public void Level2()
		{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}

		PlayerPrefs.SetInt("LevelNumber",2);
        loading.enabled = true;
        Application.LoadLevel("Game2");
		}
	
	public void Level3()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}

		PlayerPrefs.SetInt("LevelNumber",3);
        loading.enabled = true;
        Application.LoadLevel("Game3");
	}

	public void Level4()
		{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",4);
        loading.enabled = true;
        Application.LoadLevel("Game5");
		}
	
	public void Level5()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}

		PlayerPrefs.SetInt("LevelNumber",5);
        loading.enabled = true;
        Application.LoadLevel("Game1");
	}
	public void Level6()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",6);
        loading.enabled = true;
        Application.LoadLevel("Game2");
	}
	public void Level7()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",7);
        loading.enabled = true;
        Application.LoadLevel("Game3");
	}
	public void Level8()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",8);
        loading.enabled = true;
        Application.LoadLevel("Game5");
	}
	public void Level9()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",9);
        loading.enabled = true;
        Application.LoadLevel("Game1");
	}

	public void Level10()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",10);
        loading.enabled = true;
        Application.LoadLevel("Game2");
	}

	public void Level11()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",11);
        loading.enabled = true;
        Application.LoadLevel("Game3");
	}

	public void Level12()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",12);
        loading.enabled = true;
        Application.LoadLevel("Game5");
	}
	public void Level13()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",13);
        loading.enabled = true;
        Application.LoadLevel("Game1");
	}

	public void Level14()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",14);
        loading.enabled = true;
        Application.LoadLevel("Game2");
	}

	public void Level15()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",15);
        loading.enabled = true;
        Application.LoadLevel("Game3");
	}

	/// <summary>
	/// Level 16 is the highest set here; LapPosition's level 16 win keeps LevelNumber at 16 rather
	/// than raising it.
	/// </summary>
	public void Level16()
	{
		if(PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play();

		}
		PlayerPrefs.SetInt("LevelNumber",16);
        loading.enabled = true;
        Application.LoadLevel("Game5");
	}
}
