/*
 * Checks the loader and menu scenes: the hand-off from scene 0 to the menu, the high score shown,
 * the buttons, Escape's quitting by platform and the title animation. Buttons are clicked at fixed
 * GUI pixel positions with x at 400, so each y picks a button row.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void LoaderHandsOffToTheMenuWithOneJukeboxPlayingTheMenuSong () {
		string output = Game.Start("0", "frames 3");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains("scene 1 Menu", output);
		Assert.Contains("sound Jukebox play Menu Song", output);
		Assert.True(GameObject.Find("Jukebox").GetComponent<AudioSource>().isPlaying);
		// Clicking the top button changes the song on the same Jukebox; Single shows that opening
		// the board added no second one.
		Assert.Contains("sound Jukebox play Level Song", Game.Do("click 400 30", "frames 1"));
		Assert.Single(Engine.Live(), o => o.name == "Jukebox");
	}

	[Theory]
	[InlineData(100, 500, 500)]
	[InlineData(300, 200, 300)]
	public void MenuFoldsTheLastScoreIntoTheHighScoreShown (int highScore, int lastScore, int shown) {
		Game.Start("0");
		PlayerPrefs.SetInt("PlayerScore", highScore);
		PlayerPrefs.SetInt("CurrentScore", lastScore);
		Game.Do("frames 3");
		Assert.NotNull(Game.Control("High Score : " + shown));
		// The menu shows the larger of the saved high score and the last score, then deletes
		// CurrentScore.
		Assert.False(PlayerPrefs.HasKey("CurrentScore"));
	}

	[Fact]
	public void QuitButtonQuits () {
		Game.Start("0", "frames 3", "click 400 280");
		Assert.True(Engine.hasQuit);
	}

	[Theory]
	[InlineData(30, "scene 5 Sector 1 Board 01")]
	[InlineData(100, "scene 2 Stage Select")]
	[InlineData(150, "scene 3 Setup")]
	[InlineData(220, "scene 4 About")]
	public void MenuButtonsOpenTheirScenes (int y, string loaded) {
		Assert.Contains(loaded, Game.Start("0", "frames 3", "click 400 " + y));
	}

	[Theory]
	[InlineData(RuntimePlatform.LinuxPlayer, false)]
	[InlineData(RuntimePlatform.Android, true)]
	[InlineData(RuntimePlatform.WindowsEditor, true)]
	public void EscapeQuitsOnlyOnAndroidAndInTheEditor (RuntimePlatform platform, bool quits) {
		// Escape is pressed in the menu scene loaded directly; whether it quits depends only on
		// Application.platform.
		Game.Start("1");
		Application.platform = platform;
		Game.Do("key Escape");
		Assert.Equal(quits, Engine.hasQuit);
	}

	[Fact]
	public void TheTitleSlidesInWithASound () {
		string output = Game.Start("0", "frames 50");
		Assert.Contains("animation Title play Slide In", output);
		Assert.Contains("sound Title play Slide Snap", output);
		Assert.True(GameObject.Find("Title Text").GetComponent<Renderer>().enabled);
	}
}
