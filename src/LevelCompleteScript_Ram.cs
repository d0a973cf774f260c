/*
 * Shows the level-complete screen and records progress. Start pays a fixed reward for the level
 * just finished and adds it to the stored money. Below level 10 it advances the shared level
 * counter and raises the unlock record. It then slides the earnings labels and one of two button
 * sets into place, and saves a comma-joined progress string either remotely or locally. The
 * buttons and the Escape key then leave for another scene, with Replay undoing the level advance
 * first.
 */
using UnityEngine;
using Idnet;
using UnityEngine.UI;

public class LevelCompleteScript_Ram : MonoBehaviour {

	private GUITexture frame;
	private GUITexture home_btn;
	private GUITexture replay_btn;
	private GUITexture moregames_btn;
	private GUITexture thisearnings_txt;
	private GUITexture totalearnings_txt;
	private GUITexture scoreleader_btn;
	
	private GUIText tripmoney;
	private GUIText totalmoney;
	

	private bool showNext;
    public GameObject bgFrame, tripEarn, totalEarn, tripMoneyTxt, totalMoneyTxt, gameWin, leaderboard, moreGames1, replay1, next1, home1, moreGames2, replay2, home2;
	
	// Use this for initialization
	void Start () {

		// The trip reward comes from the level just finished: levels 1 to 5 pay 1000 per level,
		// and levels 6 to 10 climb to 15000. Any other level leaves tripmoney at whatever value it
		// already held.
		if (JControlledCar.currentlevel == 1)
			MenuScript_Ram.tripmoney = 1000;

		if (JControlledCar.currentlevel == 2)
			MenuScript_Ram.tripmoney = 2000;

		if (JControlledCar.currentlevel == 3)
			MenuScript_Ram.tripmoney = 3000;

		if (JControlledCar.currentlevel == 4)
			MenuScript_Ram.tripmoney = 4000;
	
		if (JControlledCar.currentlevel == 5)
			MenuScript_Ram.tripmoney = 5000;
	
		if (JControlledCar.currentlevel == 6)
			MenuScript_Ram.tripmoney = 6500;

		if (JControlledCar.currentlevel == 7)
			MenuScript_Ram.tripmoney = 8500;
	
		if (JControlledCar.currentlevel == 8)
			MenuScript_Ram.tripmoney = 10000;

		if (JControlledCar.currentlevel == 9)
			MenuScript_Ram.tripmoney = 12500;

		if (JControlledCar.currentlevel == 10)
			MenuScript_Ram.tripmoney = 15000;


		// Worked case: finishing level 7 with 20000 banked sets tripmoney to 8500 and money to
		// 28500, which is written to the "playermoney" key at once.
		MenuScript_Ram.money += MenuScript_Ram.tripmoney;
		
		PlayerPrefs.SetInt("playermoney", MenuScript_Ram.money);

        // Below level 10 the counter moves on so the Next button continues from the following
        // level. Level 10 or above shows the final win panel instead and leaves the counter alone.
        if (JControlledCar.currentlevel < 10)
		{
			showNext = true;
			JControlledCar.currentlevel++;

			// The unlock record is only raised, never lowered: with mc_unlocks at 7 and the
			// counter now 8, both the static and the stored value become 8. Replaying an older
			// level leaves a higher record untouched.
			if (MenuScript_Ram.mc_unlocks <= JControlledCar.currentlevel)
			{
				PlayerPrefs.SetInt("mc_unlocks", JControlledCar.currentlevel);
				MenuScript_Ram.mc_unlocks = JControlledCar.currentlevel;
			}
			PlayerPrefs.Save();
		}
		else
			showNext = false;

        tripMoneyTxt.GetComponent<Text>().text = "$ " + MenuScript_Ram.tripmoney;
        // Each slide-in reads the element's scene position as the iTween target before shifting it
        // 500 units aside. The element therefore starts off screen and eases back to where it was
        // placed; swapping the two lines would animate it to the off-screen spot.
        iTween.MoveTo(tripMoneyTxt, iTween.Hash("x", tripMoneyTxt.transform.position.x, "time", 1f, "delay", 0.7f, "easeType", "easeOutBack"));
        tripMoneyTxt.transform.position += new Vector3(500f, 0, 0);

        totalMoneyTxt.GetComponent<Text>().text = "$ " + MenuScript_Ram.money;
        iTween.MoveTo(totalMoneyTxt, iTween.Hash("x", totalMoneyTxt.transform.position.x, "time", 1f, "delay", 0.8f, "easeType", "easeOutBack"));
        totalMoneyTxt.transform.position += new Vector3(500f, 0, 0);

        iTween.MoveTo(tripEarn, iTween.Hash("x", tripEarn.transform.position.x, "time", 1f, "delay", 0.8f, "easeType", "easeOutBack"));
        tripEarn.transform.position -= new Vector3(500f, 0, 0);

        iTween.MoveTo(totalEarn, iTween.Hash("x", totalEarn.transform.position.x, "time", 1f, "delay", 0.9f, "easeType", "easeOutBack"));
        totalEarn.transform.position -= new Vector3(500f, 0, 0);

        // The frame drops in from 600 units above with no delay, ahead of the texts and labels.
        iTween.MoveTo(bgFrame, iTween.Hash("y", bgFrame.transform.position.y, "time", 1f, "easeType", "easeOutBack"));
        bgFrame.transform.position += new Vector3(0, 600f, 0); 

		// Both button sets are hidden first so that only the set matching the outcome is turned on
		// below.
		leaderboard.SetActive (false);
		next1.SetActive (false);
		home1.SetActive (false);
		replay1.SetActive (false);
		moreGames1.SetActive (false);

		home2.SetActive (false);
		replay2.SetActive (false);
		moreGames2.SetActive (false);
		
		// Set 1 carries Next and the leaderboard for levels still to come. Staggered delays from
		// 0.6 to 0.9 seconds bring its buttons in one after another from the left.
		if (showNext)
		{
            gameWin.SetActive(false);

            leaderboard.SetActive(true);
			next1.SetActive(true);
            home1.SetActive(true);
            replay1.SetActive(true);
            moreGames1.SetActive(true);

            iTween.MoveTo(leaderboard, iTween.Hash("x", leaderboard.transform.position.x, "time", 0.8f, "delay", 0.6f, "easeType", "easeOutBack"));
            leaderboard.transform.position -= new Vector3(700f, 0, 0);

            iTween.MoveTo(next1, iTween.Hash("x", next1.transform.position.x, "time", 0.8f, "delay", 0.7f, "easeType", "easeOutBack"));
            next1.transform.position -= new Vector3(700f, 0, 0);

            iTween.MoveTo(home1, iTween.Hash("x", home1.transform.position.x, "time", 0.8f, "delay", 0.8f, "easeType", "easeOutBack"));
            home1.transform.position -= new Vector3(700f, 0, 0);

            iTween.MoveTo(replay1, iTween.Hash("x", replay1.transform.position.x, "time", 0.8f, "delay", 0.9f, "easeType", "easeOutBack"));
            replay1.transform.position -= new Vector3(700f, 0, 0);

            iTween.MoveTo(moreGames1, iTween.Hash("x", moreGames1.transform.position.x, "time", 0.8f, "delay", 0.9f, "easeType", "easeOutBack"));
            moreGames1.transform.position -= new Vector3(700f, 0, 0);
		}
		else
		{
	        // After the last level the win banner is shown with set 2, which has no Next button.
	        gameWin.SetActive(true);
			
			home2.SetActive(true);
			replay2.SetActive(true);
			moreGames2.SetActive(true);
           
			iTween.MoveTo(home2, iTween.Hash("x", home2.transform.position.x, "time", 0.8f, "delay", 0.8f, "easeType", "easeOutBack"));
			home2.transform.position -= new Vector3(800f, 0, 0);

			iTween.MoveTo(replay2, iTween.Hash("x", replay2.transform.position.x, "time", 0.8f, "delay", 0.9f, "easeType", "easeOutBack"));
			replay2.transform.position -= new Vector3(800f, 0, 0);

			iTween.MoveTo(moreGames2, iTween.Hash("x", moreGames2.transform.position.x, "time", 0.8f, "delay", 0.9f, "easeType", "easeOutBack"));
			moreGames2.transform.position -= new Vector3(800f, 0, 0);
		}		

		// Progress is packed as six stored integers joined by commas with a trailing comma: money,
		// mc_unlocks, three truck purchase flags and sc_unlocks. Keys never set read as 0, and
		// money already includes this trip because it was stored above.
		string tempdata = string.Empty;
		
		tempdata += PlayerPrefs.GetInt("playermoney").ToString();
		tempdata += ",";
		tempdata += PlayerPrefs.GetInt("mc_unlocks").ToString();
		tempdata += ",";
		tempdata += PlayerPrefs.GetInt("truck2purchased").ToString();
		tempdata += ",";
		tempdata += PlayerPrefs.GetInt("truck3purchased").ToString();
		tempdata += ",";
		tempdata += PlayerPrefs.GetInt("truck4purchased").ToString();
		tempdata += ",";
		tempdata += PlayerPrefs.GetInt("sc_unlocks").ToString();
		tempdata += ",";
		
		
		
		// A logged-in user on the non-local path has the string sent as remote save data and the
		// money total submitted as a score. Otherwise the same string is kept under the
		// "localsave" key.
		if (User.LoggedIn() && !IDNetScript.bLocal)
		{
			GameObject.Find("IDNet").GetComponent<IDNetScript>().SaveData(tempdata);
			GameObject.Find("IDNet").GetComponent<IDNetScript>().SubmitScore(PlayerPrefs.GetInt("playermoney"));
		}
		else
		{
			PlayerPrefs.SetString("localsave", tempdata);
		}

	}

	void Update()
	{
		// Escape acts as the Home button.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			HomeButton();
		}
	}
	
	public void NextButton()
	{
		// The level counter was already advanced in Start, so the upgrade scene continues with the
		// next level.
		Application.LoadLevel("truckUpgrade");
	}
	
	public void ReplayButton()
	{
		// Start advanced the level for the Next button; the replay is the level just finished.
		if (showNext)
			JControlledCar.currentlevel--;
		// The scene to reload comes from the static resetLevel held by the fail screen script.
		Application.LoadLevel(LevelFailScript_Ram.resetLevel);
	}
	
	public void HomeButton()
	{
		Application.LoadLevel("Menu");

	}
	
	public void MoreGamesButton()
	{
		// Opens an external games page, passing the static domain name as the traffic source.
		Application.OpenURL("http://www.y8.com/?utm_source=" + Y8Logo.domainName + "&utm_medium=g_moregames&utm_campaign=Uphill_3D");
	}

}
