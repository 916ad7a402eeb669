/*
 * Plays the title level from fresh prefs: menu buttons load levels, the sound and English toggles
 * are saved and then read by a game, and clicks on falling hit blocks are scored before any button
 * under them.
 */
using UnityEngine;
using Xunit;

// The title: level buttons, sound and English settings, the hit game.
public class TitleTests : Play {
	[Fact]
	public void ALevelButtonLoadsItsLevel() {
		Start("Title", "wait 2");
		Press("title_menu3");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void SoundAndEnglishAreSavedAndUsedByTheGame() {
		Start("Title", "wait 2");
		Press("sound");
		Press("sound");
		Press("english_off");
		// Starting from cleared prefs, two sound presses leave SoundON at 2, and english_off sets
		// English to 1 and swaps its button for english_on.
		Assert.Equal(new[] { 2, 1 }, new[] { PlayerPrefs.GetInt("SoundON"), PlayerPrefs.GetInt("English") });
		Assert.Contains(GUI.drawn, d => d.what == "english_on");
		Press("title_menu0");
		Run("wait 3");
		Transform block = P(1).controlBlockObj;
		P(1).overLine = 0;
		Run("rclick 10 10", "wait 40");
		Assert.True(block.audio.isPlaying && block.audio.volume > 0.3f);
		Assert.Contains(GUI.drawn, d => d.what == "retry_en");
	}

	[Fact]
	public void AClickOnAFallingTitleBlockCountsAHitRemovesItSoundsAndPressesNoButtonBelow() {
		PlayerPrefs.SetInt("SoundON", 1);
		Start("Title", "wait 25");
		hitBlock block = One<hitBlock>();
		hitGame game = One<hitGame>();
		// A tap 5 units to the right of the block misses it, so hitCount stays 0.
		Tap(block.transform.position + new Vector3(5, 0, 0));
		Assert.Equal(0, game.hitCount);
		string shown = Run("click " + Program.ScreenPoint(block.transform.position + new Vector3(0, -0.7f, 0)));	// over the Classic button
		// The hit takes the click, so loadedLevel stays 0 and no level is loaded.
		Assert.True(game.hitCount == 1 && block == null && Application.loadedLevel == 0);
		Assert.Contains("sound hit 0.2", shown);
		Assert.Contains(GUI.drawn, d => d.what == "num1");
	}
}
