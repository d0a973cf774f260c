/*
 * Runs the main menu. On start it works out the host the page was served from, loads saved money,
 * the unlock count and truck purchases from PlayerPrefs into static fields, and slides the menu
 * widgets in from off screen. Each frame it mirrors the online login state onto the login, logout
 * and name widgets. Local and online play both parse a comma-separated save string into
 * PlayerPrefs, read those keys back into the statics, set IDNetScript.bLocal and load the level
 * selection scene. The online path first waits for IDNetScript to report that its data has loaded.
 */
using UnityEngine;
using System.Collections;

public class MenuScript_Ram : MonoBehaviour {

	/// <summary>
	/// Static fields outlive the scene change at the end of LoadLocal and LoadOnline, so values set
	/// here stay readable after the switch.
	/// </summary>
	public static int money,tripmoney;
	private bool escapeMenu;

	public static bool truck2purchased,truck3purchased,truck4purchased;

	public GameObject title,play,soundOn,soundOff,moregames,playMenu,leaderboard,helpButton,helpMenu,logout,login;
	public UnityEngine.UI.Text username;
	/// <summary>
	/// Starts at 1, but Start and both load coroutines overwrite it from PlayerPrefs and raise a
	/// stored 0 back to 1.
	/// </summary>
	public static int mc_unlocks = 1;

	private bool isY8;
	/// <summary>
	/// CheckForURL tests each entry as a substring of the page URL. The array size must match the
	/// eight assignments in Start.
	/// </summary>
	private string[] y8sites = new string[8];

	// Use this for initialization
	void Start () 
	{
		string currentURL = Application.absoluteURL;			
		if(currentURL.StartsWith("http://")) {
			currentURL = currentURL.Remove(0,7);				
		}
		else if(currentURL.StartsWith("https://")) {
			currentURL = currentURL.Remove(0,8);				
		}
		if(currentURL.StartsWith("www.")) {
			currentURL = currentURL.Remove(0,4);				
		}

		Y8Logo.domainName = string.Empty;
		// Copies characters up to, but not including, the first '/'. For remaining text "a.b/c/d",
		// domainName becomes "a.b". With no '/', the whole string is kept.
		for(int i=0;i<currentURL.Length;i++){					
			Y8Logo.domainName += currentURL[i];
			if(i+1 < currentURL.Length && currentURL[i+1]=='/') {
				break;	
			}
		}
		y8sites[0] = "y8.com";
		y8sites[1] = "pog.com";
		y8sites[2] = "gamepost.com";
		y8sites[3] = "id.net";
		y8sites[4] = "dollmania.com";
		y8sites[5] = "media2.y8.com"; 
		y8sites[6] = "static2.y8.com"; 
		y8sites[7] = "file:///E:/Developer"; 

		isY8 = CheckForURL();

		// GetInt returns 0 for a missing key, so a fresh install reads as no money, no unlocks and
		// no trucks bought.
		money = PlayerPrefs.GetInt("playermoney");
		mc_unlocks = PlayerPrefs.GetInt("mc_unlocks");
		int temp = PlayerPrefs.GetInt("truck2purchased",0);
		if(temp == 0)	//Not Purchased
			truck2purchased = false;
		else
			truck2purchased = true;
		temp = PlayerPrefs.GetInt("truck3purchased",0);
		if(temp == 0)	//Not Purchased
			truck3purchased = false;
		else
			truck3purchased = true;
		temp = PlayerPrefs.GetInt("truck4purchased",0);
		if(temp == 0)	//Not Purchased
			truck4purchased = false;
		else
			truck4purchased = true;

		// Keeps at least one unlocked entry even when nothing has been saved yet.
		if(mc_unlocks == 0)
			mc_unlocks = 1;						
		
		// The Hash captures the current position before the next line moves the object off screen,
		// so the tween slides it back to its scene position. Reversing these two lines would tween
		// it to the off-screen spot.
		iTween.MoveTo(title, iTween.Hash("y", title.transform.position.y, "time",0.5f, "delay",0.4f));
		title.transform.position = new Vector3(title.transform.position.x,1000,title.transform.position.z);
		
		iTween.MoveTo(play, iTween.Hash("x", play.transform.position.x, "delay",0.7f,"time",0.5f));
		play.transform.position = new Vector3(-1000,play.transform.position.y,play.transform.position.z);

		iTween.MoveTo(leaderboard, iTween.Hash("y", leaderboard.transform.position.y, "delay",0.8f,"time",0.5f));
		leaderboard.transform.position = new Vector3(leaderboard.transform.position.x,1000,leaderboard.transform.position.z);

		iTween.MoveTo(helpButton, iTween.Hash("x", helpButton.transform.position.x, "delay",0.9f,"time",0.5f));
		helpButton.transform.position = new Vector3(-1000,helpButton.transform.position.y,helpButton.transform.position.z);

		iTween.MoveTo(soundOn, iTween.Hash("y", soundOn.transform.position.y, "delay",1f,"time",0.6f));
		// Shifts the button by 600 instead of setting a fixed value. soundOff is hidden so only
		// the "on" icon shows at start.
		soundOn.transform.position+= new Vector3(0,600,0);
		soundOff.SetActive(false);

		iTween.MoveTo(moregames, iTween.Hash("x", moregames.transform.position.x, "delay",1f,"time",0.75f));
		moregames.transform.position = new Vector3(1300,moregames.transform.position.y,moregames.transform.position.z);


		// Hides the logo when the page URL matches one of the listed hosts.
		if(isY8)
			Y8Logo.disableLogo = true;
		else
			Y8Logo.disableLogo = false;
	}

	void Update()
	{
		// Runs every frame, so the widgets follow logins and logouts made elsewhere without any
		// explicit callback.
		if(Idnet.User.LoggedIn())
		{
			username.text = Idnet.User.Current.Nickname;
			login.SetActive(false);
			logout.SetActive(true);
		}
		else
		{
			username.text = "-";
			login.SetActive(true);
			logout.SetActive(false);
		}

		// GetKey is true on every frame the key is held. This also erases the "localsave" string,
		// but statics that are already loaded keep their values until the next load.
		if (Input.GetKey("delete"))
		{
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
		}
	}

	public void ButtonPlay()
	{
		playMenu.SetActive(true);
	}

	public void PlayLocal()
	{
		StartCoroutine(LoadLocal());
	}

	public void PlayOnline()
	{
		// When logged out, this only starts the login, and the player must press again afterwards
		// to load.
		if(Idnet.User.LoggedIn())
			StartCoroutine(LoadOnline());
		else
			GameObject.Find("IDNet").GetComponent<IDNetScript>().Login();
	}

	public void HelpButton()
	{
		helpMenu.SetActive(true);
	}

	public void HelpClose()
	{
		helpMenu.SetActive(false);
	}

	public void ButtonMoreGames() {	
		// Appends the host found in Start as a query parameter.
		Application.OpenURL("http://www.y8.com/?utm_source="+ Y8Logo.domainName +"&utm_medium=g_moregames&utm_campaign=Uphill_3D");
	}

	public void ExitGame() {
		Application.Quit();	
	}

	IEnumerator LoadLocal()
	{
		// Six comma-terminated integers: money, mc_unlocks, truck2, truck3, truck4 and sc_unlocks.
		// The default gives money 0, mc_unlocks 1 and everything else 0.
		string tempString = PlayerPrefs.GetString("localsave","0,1,0,0,0,0,");
		int i,j=0;
		Debug.Log(tempString);
		
		string tempStr = "";
		
		// j counts every character consumed, including the comma, so each following loop starts
		// just after the previous comma. A field without a trailing comma is never stored.
		for(i=j;i<tempString.Length;i++)
		{
			j++;
			if(tempString[i]==',')
			{
				// int.Parse throws on an empty or non-numeric field, which ends the coroutine
				// before the scene loads.
				PlayerPrefs.SetInt("playermoney",int.Parse(tempStr));
				break;
			}
			else
				tempStr+=tempString[i];
		}
		
		tempStr = "";
		
		for(i=j;i<tempString.Length;i++)
		{
			j++;
			if(tempString[i]==',')
			{
				PlayerPrefs.SetInt("mc_unlocks",int.Parse(tempStr));
				break;
			}
			else
				tempStr+=tempString[i];
		}
		
		tempStr = "";
		
		for(i=j;i<tempString.Length;i++)
		{
			j++;
			if(tempString[i]==',')
			{
				PlayerPrefs.SetInt("truck2purchased",int.Parse(tempStr));
				break;
			}
			else
				tempStr+=tempString[i];
		}		
		tempStr = "";		
		for(i=j;i<tempString.Length;i++)
		{
			j++;
			if(tempString[i]==',')
			{
				PlayerPrefs.SetInt("truck3purchased",int.Parse(tempStr));
				break;
			}
			else
				tempStr+=tempString[i];
		}
		
		tempStr = "";
		
		for(i=j;i<tempString.Length;i++)
		{
			j++;
			if(tempString[i]==',')
			{
				PlayerPrefs.SetInt("truck4purchased",int.Parse(tempStr));
				break;
			}
			else
				tempStr+=tempString[i];
		}
		
		tempStr = "";
		
		for(i=j;i<tempString.Length;i++)
		{
			j++;
			if(tempString[i]==',')
			{
				// Stored in PlayerPrefs only; no static here is read back from this key.
				PlayerPrefs.SetInt("sc_unlocks",int.Parse(tempStr));
				break;
			}
			else
				tempStr+=tempString[i];
		}
		tempStr = "";
		
		
		
		// Reads back the keys written above, so the statics match the parsed save.
		money = PlayerPrefs.GetInt("playermoney");
		mc_unlocks = PlayerPrefs.GetInt("mc_unlocks");
		Debug.Log("mc_unlocks  "+mc_unlocks);
		int temp = PlayerPrefs.GetInt("truck2purchased",0);
		if(temp == 0)	//Not Purchased
			truck2purchased = false;
		else
			truck2purchased = true;
		temp = PlayerPrefs.GetInt("truck3purchased",0);
		if(temp == 0)	//Not Purchased
			truck3purchased = false;
		else
			truck3purchased = true;
		temp = PlayerPrefs.GetInt("truck4purchased",0);
		if(temp == 0)	//Not Purchased
			truck4purchased = false;
		else
			truck4purchased = true;

		if(mc_unlocks == 0)
			mc_unlocks = 1;			

		// Records which source supplied the data before the scene switch.
		IDNetScript.bLocal = true;
		Application.LoadLevel("levelSelection");
		yield return null;
	}

	IEnumerator LoadOnline()
	{
		// Clearing the flag before LoadData keeps a true value from an earlier load from being
		// taken as this one. The loop then polls once per frame, and if the flag is never set, the
		// scene never changes.
		IDNetScript.bLoaded = false;
		GameObject.Find("IDNet").GetComponent<IDNetScript>().LoadData();
		while(!IDNetScript.bLoaded)
		{
			yield return new WaitForEndOfFrame();
		}

		// Expected in the same six-field format that LoadLocal parses.
		string tempString = IDNetScript.loadValue;
		Debug.Log(tempString);
		int i,j=0;
		
		string tempStr = "";
		
		for(i=j;i<tempString.Length;i++)
		{
			j++;
			if(tempString[i]==',')
			{
				PlayerPrefs.SetInt("playermoney",int.Parse(tempStr));
				break;
			}
			else
				tempStr+=tempString[i];
		}
		
		tempStr = "";
		
		for(i=j;i<tempString.Length;i++)
		{
			j++;
			if(tempString[i]==',')
			{
				Debug.Log(tempStr);
				PlayerPrefs.SetInt("mc_unlocks",int.Parse(tempStr));
				break;
			}
			else
				tempStr+=tempString[i];
		}
		
		tempStr = "";
		
		for(i=j;i<tempString.Length;i++)
		{
			j++;
			if(tempString[i]==',')
			{
				PlayerPrefs.SetInt("truck2purchased",int.Parse(tempStr));
				break;
			}
			else
				tempStr+=tempString[i];
		}		
		tempStr = "";		
		for(i=j;i<tempString.Length;i++)
		{
			j++;
			if(tempString[i]==',')
			{
				PlayerPrefs.SetInt("truck3purchased",int.Parse(tempStr));
				break;
			}
			else
				tempStr+=tempString[i];
		}
		
		tempStr = "";
		
		for(i=j;i<tempString.Length;i++)
		{
			j++;
			if(tempString[i]==',')
			{
				PlayerPrefs.SetInt("truck4purchased",int.Parse(tempStr));
				break;
			}
			else
				tempStr+=tempString[i];
		}
		
		tempStr = "";
		
		// This is the last field, so j is not read after this loop.
		for(i=j;i<tempString.Length;i++)
		{			
			if(tempString[i]==',')
			{
				PlayerPrefs.SetInt("sc_unlocks",int.Parse(tempStr));
				break;
			}
			else
			{
				tempStr+=tempString[i];
				j++;
			}
		}
		tempStr = "";
		
		
		
		money = PlayerPrefs.GetInt("playermoney");
		mc_unlocks = PlayerPrefs.GetInt("mc_unlocks");
		Debug.Log("mc_unlocks  "+mc_unlocks);
		int temp = PlayerPrefs.GetInt("truck2purchased",0);
		if(temp == 0)	//Not Purchased
			truck2purchased = false;
		else
			truck2purchased = true;
		temp = PlayerPrefs.GetInt("truck3purchased",0);
		if(temp == 0)	//Not Purchased
			truck3purchased = false;
		else
			truck3purchased = true;
		temp = PlayerPrefs.GetInt("truck4purchased",0);
		if(temp == 0)	//Not Purchased
			truck4purchased = false;
		else
			truck4purchased = true;


		if(mc_unlocks == 0)
			mc_unlocks = 1;	

		IDNetScript.bLocal = false;
		Application.LoadLevel("levelSelection");
		yield return null;
	}

	/// <summary>
	/// Matches anywhere in the full URL, path included, and returns on the first hit.
	/// </summary>
	private bool CheckForURL() {
		for (int i = 0; i < y8sites.Length; i++) {
			if (Application.absoluteURL.Contains(y8sites[i])) {
				return true;
			}
		}

		return false;
	}
}
