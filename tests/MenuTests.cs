/*
 * Splash, menu and level-picker scenes are opened through the start's builder and tapped at pixel
 * positions of the 1280×720 layout (y from the top). The tests check the printed output, the GUI
 * draw list, the loaded scene name and saved preferences.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SplashTests : Scene
{
	[Fact]
	public void ShowsTheInterstitialOnceAndOpensTheMenuAfterItsSeconds ()
	{
		Open("Splash", "");
		Assert.Contains("interstitial requested", output.ToString());
		// At 0.02 s a frame, 5.3 s run out in the 265th frame, so 255 waits keep the splash and 15
		// more reach the menu.
		Assert.Equal(5.3f, Delay_Screen.secondsLeft);
		Run("wait 255");
		Assert.Equal("Splash", Application.loadedLevelName);
		Run("wait 15");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Single(Regex.Matches(output.ToString(), "interstitial shown"));
	}
}

public class MenuTests : Scene
{
	[Fact]
	public void HelpBackMoreEscapeAndPlay ()
	{
		Open("Menu", "", "tap 920 529");
		Assert.StartsWith("texture Help", GUI.drawn[0]);
		Run("tap 140 82");
		Assert.StartsWith("texture BG", GUI.drawn[0]);
		Run("tap 640 529");
		Assert.Contains("OpenURL https://", output.ToString());
		// quit is static state, so it is cleared here and the next assertion shows that Escape
		// sets it.
		Host.quit = false;
		Run("key Escape");
		Assert.True(Host.quit);
		Run("tap 928 288");
		Assert.Equal("LEvels", Application.loadedLevelName);
	}

	[Fact]
	public void MusicPlaysOnWithoutRestartingAndOffIsRemembered ()
	{
		Open("Menu", "wait 10");
		Assert.True(Get<AudioSource>().isPlaying);
		Assert.True(Get<AudioSource>().time > 0.1f);
		Run("tap 358 529");
		Assert.False(Get<AudioSource>().isPlaying);
		// Use drops the cached data, so SOUND is read back from the file Save wrote.
		PlayerPrefs.Use(prefs);
		Assert.Equal("false", PlayerPrefs.GetString("SOUND", ""));
		Open("Menu", "wait 3");
		Assert.False(Get<AudioSource>().isPlaying);
	}
}

public class LevelPickerTests : Scene
{
	[Fact]
	public void OpenLevelsAreButtonsAndTheRestLocks ()
	{
		// "3" opens three level buttons; the other eight levels draw as locks.
		PlayerPrefs.SetString("Levels", "3");
		Open("LEvels", "");
		Assert.Equal(new[] { "Level1", "Level2", "Level3" }, GUI.drawn.Where(d => d.StartsWith("button")).Select(d => d.Split(' ', '/')[3]));
		Assert.Equal(8, GUI.drawn.Count(d => d.StartsWith("texture graphic/Levels/lock")));
		// A tap on a locked level stays in the picker and shows no loading label.
		Run("tap 704 342");
		Assert.Equal("LEvels", Application.loadedLevelName);
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("label"));
		Run("tap 556 342");
		Assert.StartsWith("label Loading...", GUI.drawn[1]);
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void Levels7And11ShowLoadingAndLoadThemselves ()
	{
		PlayerPrefs.SetString("Levels", "11");
		foreach (var (x, level) in new[] { (198, "Level7"), (915, "Level11") })
		{
			Open("LEvels", "", "tap " + x + " 486");
			Assert.StartsWith("label Loading...", GUI.drawn[1]);
			Assert.Equal(level, Application.loadedLevelName);
		}
	}
}
