/*
 * Drives the settings and options scenes by screen taps and named taps, then checks the mute
 * state, the audio volume, PlayerPrefs and navigation. Mute state carries into the Menu.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	[Fact]
	public void SoundIconsMuteAndUnmuteInStepWithTheMenu()
	{
		// One tap on the icon shown switches the sound: "soundon" at x 0.16 unmuted, "soundoff_icon" at 0.7 muted.
		SoundControl.bMute = false;
		Run("load settings", "frames 150", "tap 268 496");
		Assert.True(SoundControl.bMute);
		Assert.Equal(0, AudioListener.volume);
		// This tap leaves settings for the Menu, where soundOff is active because the game is
		// still muted.
		Run("tap 600 50");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Host.Find("soundOff").activeSelf);
		// A tap on the other icon unmutes and restores the volume to 1.
		Run("load settings", "frames 150", "tap 950 380");
		Assert.False(SoundControl.bMute);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void SettingsResetClearsProgressAndRateOpensItsLink()
	{
		PlayerPrefs.SetInt("mc_unlocks", 5);
		// Reset clears every PlayerPrefs entry, not just the unlocks set above.
		Run("load settings", "frames 150", "tap 300 380");
		Assert.Empty(PlayerPrefs.values);
		Run("tap 1150 680");
		// Rate opens a link, and the assert expects that link to be empty.
		Assert.Equal("", Application.openedURL);
	}

	[Fact]
	public void OptionsResetClearsProgressAndHomeGoesToTheMenu()
	{
		PlayerPrefs.SetInt("mc_unlocks", 5);
		// Options takes named taps rather than coordinates.
		Run("load options", "tap reset");
		Assert.Empty(PlayerPrefs.values);
		Run("tap home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
