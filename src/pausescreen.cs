/*
 * Button handlers for the pause menu, which control game time and scene loading.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour {
	string levelName;
	public GameObject pauseMenu;

	void Start()
	{
		// Cached so Replay reloads whichever scene this menu sits in.
		levelName = Application.loadedLevelName;
	} 

	public void PauseButton ()
	{
		pauseMenu.SetActive (true);
		Time.timeScale = 0;
	}

	public void ResumeButton ()
	{
		JControlledCar.gamepause = false;
		Time.timeScale = 1;
		pauseMenu.SetActive(false);		
	}

	public void ReplayButton ()
	{
		// Time scale is global and persists across scene loads, so it is restored before leaving.
		Time.timeScale = 1;
		Application.LoadLevel (levelName);
		
	}

	public void HomeButton ()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Menu");

	}

	public void MoreGamesButton ()
	{
		Application.OpenURL("http://www.y8.com/?utm_source=" + Y8Logo.domainName + "&utm_medium=g_moregames&utm_campaign=Uphill_3D");
	}

}
