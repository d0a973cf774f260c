/*
 * Builds the level-select screen. The home button slides in, the first level icon always pops in
 * as unlocked, and levels 2 to 10 each show either an unlocked or a locked icon chosen by the
 * stored unlock count. Picking a level records it and moves to the truck upgrade scene.
 */
using UnityEngine;
using Idnet;

public class LevelSelectionScript_Ram : MonoBehaviour {

	private GUITexture background;

	private GUITexture levelicon2;
	private GUITexture levelicon3;
	private GUITexture levelicon4;
	private GUITexture levelicon5;
	private GUITexture levelicon6;
	private GUITexture levelicon7;
	private GUITexture levelicon8;
	private GUITexture levelicon9;
	private GUITexture levelicon10;
	
	private GUITexture mc_level_unlock1;
	private GUITexture mc_level_unlock2;
	private GUITexture mc_level_unlock3;
	private GUITexture mc_level_unlock4;
	private GUITexture mc_level_unlock5;
	private GUITexture mc_level_unlock6;
	private GUITexture mc_level_unlock7;
	private GUITexture mc_level_unlock8;
	private GUITexture mc_level_unlock9;
	private GUITexture mc_level_unlock10;
	
	private GUITexture worldicon1;
	
	private bool bAdLoaded;
	private bool bAdShown;
    public GameObject home;
    public GameObject[] level_unlock;
    public GameObject[] level_lock;
    public bool hidden = true;


	// Use this for initialization
	void Start () {

        iTween.MoveTo(home, iTween.Hash("x", home.transform.position.x, "time", 0.8f, "delay", 0.8f));
        home.transform.position -= new Vector3(700f, 0, 0); 

        // Index 0 is level 1, popped in from zero scale on every visit with no lock check.
        level_unlock[0].transform.localScale = new Vector3(0, 0, 1);
        iTween.ScaleTo(level_unlock[0], iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easeType", "easeOutBack", "delay", 0.5f));

        Debug.Log(MenuScript_Ram.mc_unlocks);
        // Both arrays need at least 10 entries. Index i is level i+1, unlocked once mc_unlocks
        // reaches i+1: with mc_unlocks at 3, indices 1 and 2 show unlocked and 3 to 9 show locked.
        for (int i = 1; i < 10; i++)
        {
            level_unlock[i].SetActive(false);
            level_lock[i].SetActive(false);

            if (MenuScript_Ram.mc_unlocks >= (i + 1))
                level_unlock[i].SetActive(true);
            else
                level_lock[i].SetActive(true);

            level_unlock[i].transform.localScale = new Vector3(0, 0, 1); 
            level_lock[i].transform.localScale = new Vector3(0, 0, 1);
            // Each icon pops in 0.1 seconds after the one before, from 0.6 seconds at index 1 to
            // 1.4 at index 9. Both arrays are animated even where the icon is inactive.
            float delay = 0.5f + i * 0.1f;
            iTween.ScaleTo(level_unlock[i], iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easeType", "easeOutBack", "delay", delay));
            iTween.ScaleTo(level_lock[i], iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easeType", "easeOutBack", "delay", delay));
        }
        Debug.Log(MenuScript_Ram.mc_unlocks);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            HomeButton();
        }
    }

	public void HomeButton()
	{
			KillAd();
			Application.LoadLevel("Menu");
	}
	
	void LoadUpgrade()
	{
			KillAd();
			Application.LoadLevel("truckUpgrade");
		
	}
	
	public void LoadLevel(int level)
	{	
		// The chosen level goes into both the loader's field and the shared level counter that the
		// complete screen advances and replays from.
		selectedBikeData.levelToLoad = JControlledCar.currentlevel = level;
		LoadUpgrade();
	}
	
	void KillAd()
	{
	}


}
