/*
 * Checks the main menu: how it reads the local and cloud saves and the page URL, what its buttons
 * and keys do, and its sound and music state across loads. Several tests reset a static first,
 * because statics carry over from one load to the next.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuReadsTheSaveAndOnAPortalPageSwapsTheLogo()
	{
		// The menu reads these saved values when it loads. mc_unlocks is not set, so it reads 1.
		PlayerPrefs.SetInt("playermoney", 500);
		PlayerPrefs.SetInt("truck3purchased", 1);
		Application.absoluteURL = "https://www.y8.com/games/uphill";
		Run("load Menu", "frames 2");
		Assert.Equal(500, MenuScript_Ram.money);
		Assert.Equal(1, MenuScript_Ram.mc_unlocks);
		Assert.True(MenuScript_Ram.truck3purchased);
		Assert.False(MenuScript_Ram.truck2purchased);
		Assert.Equal("y8.com", Y8Logo.domainName);
		Assert.True(Y8Logo.disableLogo);
		Assert.True(Host.Find("y8image").activeSelf);
		Assert.Null(GameObject.Find("Y8Logo"));
		Assert.Null(GameObject.Find("Y8MoreGames"));
	}

	[Theory]
	[InlineData("http://example.com", "example.com", false)]
	[InlineData("http://www.example.com/games/id.net/", "example.com", true)]
	[InlineData("https://id.net/play", "id.net", true)]
	public void DomainIsTheHostAndAnyPortalNameInTheUrlCounts(string url, string domain, bool portal)
	{
		Application.absoluteURL = url;
		Run("load Menu");
		Assert.Equal(domain, Y8Logo.domainName);
		Assert.Equal(portal, Y8Logo.disableLogo);
	}

	[Fact]
	public void MenuButtonsShowPanelsOpenLinksQuitAndClearTheSave()
	{
		Application.absoluteURL = "http://example.com/game";
		Run("load Menu", "click ButtonPlay", "click HelpButton");
		Assert.True(Host.Find("playMenu").activeSelf);
		Assert.True(Host.Find("helpMenu").activeSelf);
		Run("click HelpClose", "click ButtonMoreGames");
		Assert.False(Host.Find("helpMenu").activeSelf);
		// The page's domain becomes utm_source in the more-games link.
		Assert.Equal("http://www.y8.com/?utm_source=example.com&utm_medium=g_moregames&utm_campaign=Uphill_3D", Application.openedURL);

		PlayerPrefs.SetInt("playermoney", 500);
		// Delete clears every saved value, and ExitGame sets the quit flag.
		Run("press Delete", "click ExitGame");
		Assert.Empty(PlayerPrefs.values);
		Assert.True(Application.quit);
	}

	[Fact]
	public void NicknameAndAccountButtonsFollowTheSignIn()
	{
		Run("load Menu");
		// The nickname shows "-" until login, then the system user name.
		Assert.Equal("-", Get<UnityEngine.UI.Text>("username").text);
		Assert.True(Host.Find("login").activeSelf);
		Run("click Login");
		Assert.Equal(Environment.UserName, Get<UnityEngine.UI.Text>("username").text);
		Assert.True(Host.Find("logout").activeSelf);
		Assert.False(Host.Find("login").activeSelf);
	}

	[Theory]
	[InlineData(null, 0, 1, false)]
	[InlineData("2500,4,1,0,1,3,", 2500, 4, true)]
	public void PlayLocalParsesTheSaveAndOpensLevelSelection(string save, int money, int unlocks, bool truck2)
	{
		if (save != null)
			PlayerPrefs.SetString("localsave", save);
		// Cleared first, so the assertion proves PlayLocal sets it.
		IDNetScript.bLocal = false;
		Run("load Menu", "click PlayLocal");
		Assert.Equal("levelSelection", Application.loadedLevelName);
		Assert.Equal(money, MenuScript_Ram.money);
		Assert.Equal(unlocks, MenuScript_Ram.mc_unlocks);
		Assert.Equal(truck2, MenuScript_Ram.truck2purchased);
		Assert.Equal(truck2, MenuScript_Ram.truck4purchased);
		Assert.False(MenuScript_Ram.truck3purchased);
		Assert.Equal(save == null ? 0 : 3, PlayerPrefs.GetInt("sc_unlocks", -1));
		Assert.True(IDNetScript.bLocal);
	}

	[Fact]
	public void NonNumericSaveFieldStopsOnTheMenu()
	{
		// The 'x' in the second field stops the load on the menu. The money field before it, 12,
		// has already been saved.
		PlayerPrefs.SetString("localsave", "12,x,0,0,0,0,");
		Run("load Menu", "click PlayLocal");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(12, PlayerPrefs.GetInt("playermoney"));
	}

	[Fact]
	public void PlayOnlineSignsInFirstThenLoadsTheCloudSave()
	{
		// The first click only signs in and stays on the menu. The second click, made after a
		// cloud save exists, loads it.
		Run("load Menu", "click PlayOnline");
		Assert.True(Idnet.User.LoggedIn());
		Assert.Equal("Menu", Application.loadedLevelName);

		Idnet.I.Post("UphillSaveData", "3000,5,0,0,0,0,", (v, e) => { });
		Run("click PlayOnline");
		Assert.Equal("levelSelection", Application.loadedLevelName);
		Assert.Equal(3000, MenuScript_Ram.money);
		Assert.Equal(5, MenuScript_Ram.mc_unlocks);
		Assert.False(IDNetScript.bLocal);
	}

	[Fact]
	public void MissingCloudSaveStartsANewPlayer()
	{
		// The local unlock count of 7 is ignored online. With no cloud save, a new player starts
		// from "0,1,0,0,0,0," with 1 unlock.
		PlayerPrefs.SetInt("mc_unlocks", 7);
		Run("load Menu", "click Login", "click PlayOnline");
		Assert.Equal("levelSelection", Application.loadedLevelName);
		Assert.Equal(1, MenuScript_Ram.mc_unlocks);
		Assert.Equal("0,1,0,0,0,0,", IDNetScript.loadValue);
	}

	[Fact]
	public void AccountCallsReachTheServiceAndAreLogged()
	{
		var log = new StringWriter();
		var error = Console.Error;
		// Account messages are captured from standard error, which is restored in the finally
		// block even when a step throws.
		Console.SetError(log);
		try
		{
			Run("load Menu", "click Login", "click SaveData 10,2,0,0,0,0,", "click LoadData", "click SubmitScore 900", "click ShowLeaderboard", "click Logout");
		}
		finally
		{
			Console.SetError(error);
		}
		Assert.Contains("User cancelled AutoLogin.", log.ToString());
		Assert.Contains("User logged in: Nickname: " + Environment.UserName, log.ToString());
		Assert.Contains("Posting '10,2,0,0,0,0,' succeeded.", log.ToString());
		Assert.Contains("Posted highscore successfully: 900", log.ToString());
		Assert.Contains("User has seen and closed Leaderboard.", log.ToString());
		Assert.Contains("User logged out successfully.", log.ToString());
		// LoadData reads back the key and value that SaveData posted.
		Assert.True(IDNetScript.bLoaded);
		Assert.Equal("UphillSaveData", IDNetScript.loadKey);
		Assert.Equal("10,2,0,0,0,0,", IDNetScript.loadValue);
	}

	[Fact]
	public void MuteTogglesTheListenerAndSurvivesALoad()
	{
		// bMute is a static that outlives loads, so it is reset before the test.
		SoundControl.bMute = false;
		Run("load Menu", "click PlayClickSound");
		Assert.True(Get<AudioSource>("ClickSound").isPlaying);
		// The mute set before the two loads still holds when the menu is rebuilt: the listener
		// stays silent and paused, and soundOff is shown.
		Run("click ChangeSound", "load levelSelection", "load Menu", "click PlayClickSound");
		Assert.True(SoundControl.bMute);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(AudioListener.pause);
		Assert.True(Host.Find("soundOff").activeSelf);
		Assert.False(Host.Find("soundOn").activeSelf);
		Assert.False(Get<AudioSource>("ClickSound").isPlaying);
		Run("click ChangeSound");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void MenuMusicKeepsOneCopyAndIsSilentInLevels()
	{
		Run("load Menu", "load levelSelection", "load Menu");
		var music = Host.Find("MenuMusic");
		// Returning to the menu leaves a single MenuMusic. Its volume is 1 in levelfail and the
		// menu, and 0 in settings.
		Assert.Single(Engine.Objects, o => o.name == "MenuMusic");
		Run("load levelfail");
		Assert.Equal(1, music.GetComponent<AudioSource>().volume);
		Run("load settings");
		Assert.Equal(0, music.GetComponent<AudioSource>().volume);
		Run("load Menu");
		Assert.Equal(1, music.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void ButtonScalesOnPressReleaseAndHover()
	{
		Run("load Menu", "click OnPress");
		// Press scales the button to 0.9, hover to 1.05 and release back to 1, with z kept at 1.
		Assert.Equal(new Vector3(0.9f, 0.9f, 1), Host.Find("play").transform.localScale);
		Run("click OnHover");
		Assert.Equal(new Vector3(1.05f, 1.05f, 1), Host.Find("play").transform.localScale);
		Run("click OnRelease");
		Assert.Equal(Vector3.one, Host.Find("play").transform.localScale);
	}

	/// <summary>
	/// The y8 links differ only in utm_medium; the IDNet button opens the id.net front page.
	/// </summary>
	[Theory]
	[InlineData("ClickMoreGames", "http://www.y8.com/?utm_source=example.com&utm_medium=g_moregames&utm_campaign=Uphill_3D")]
	[InlineData("VisitSite", "http://www.y8.com/?utm_source=example.com&utm_medium=g_menulogo&utm_campaign=Uphill_3D")]
	[InlineData("PreLoader", "http://www.y8.com/?utm_source=example.com&utm_medium=g_prelogo&utm_campaign=Uphill_3D")]
	[InlineData("IDNet", "https://www.id.net/")]
	public void PortalLinksCarryTheirOwnMedium(string button, string url)
	{
		Application.absoluteURL = "http://example.com/";
		Run("load Menu", "click " + button);
		Assert.Equal(url, Application.openedURL);
	}
}
