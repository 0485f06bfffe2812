/*
 * Tests drive the game through a harness: each test calls Game.Start first, sets PlayerPrefs or
 * Application.platform, opens a scene with Game.Open, then sends clicks, keys and frames. The
 * tests check which GUI controls appear and what PlayerPrefs hold. They also check the text the
 * harness returns, which names any scene load or opened url. Settings are written before Game.Open
 * so the opened screen reads them.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ScreenTests {

	[Fact]
	public void StageSelectOpensTheBoardsThatSavedProgressReached () {
		Game.Start("0");
		// With saved progress of 7, boards up to Sector 1 Board 03 are expected as clickable
		// Buttons, and later boards and Random Play as inert Boxes.
		PlayerPrefs.SetInt("CurrentLevel", 7);
		Game.Open(2);
		Assert.Equal("Button", Game.Control("Sector 1\nBoard 03").kind);
		Assert.Equal("Box", Game.Control("Sector 1\nBoard 04").kind);
		Assert.Equal("Box", Game.Control("Sector 3\nBoard 10").kind);
		Assert.Equal("Box", Game.Control("Random Play").kind);
		// Clicking a Box must load nothing, so the returned text has no scene entry.
		Assert.DoesNotContain("scene", Game.Click("Sector 1\nBoard 04"));
		Assert.Contains("scene 6 Sector 1 Board 02", Game.Click("Sector 1\nBoard 02"));
	}

	[Fact]
	public void RandomPlayOpensOnceEveryBoardIsOpen () {
		Game.Start("0");
		PlayerPrefs.SetInt("CurrentLevel", 34);
		Game.Open(2);
		Game.Click("Random Play");
		Assert.True(PlayerPrefs.HasKey("Random"));
		Assert.InRange(Application.loadedLevel, 5, 34);
	}

	[Fact]
	public void InTheEditorEveryBoardIsOpenAndEscapeGoesToTheMenu () {
		Game.Start("0");
		// Setting the editor platform after Start but before Open makes every board and Random
		// Play clickable whatever the saved progress.
		Application.platform = RuntimePlatform.WindowsEditor;
		Game.Open(2);
		Assert.Equal("Button", Game.Control("Sector 3\nBoard 10").kind);
		Assert.Equal("Button", Game.Control("Random Play").kind);
		Assert.Contains("scene 1 Menu", Game.Do("key Escape"));
	}

	/// <summary>
	/// Finds the slider showing sliderValue and builds a click at fraction part of its width,
	/// vertically centred; for a rect at x 100 with width 200 and part 0.5, it clicks x 200.
	/// InvariantCulture keeps a dot as the decimal separator in any locale.
	/// </summary>
	static string SliderClick (string sliderValue, float part) {
		Rect r = GUI.controls.Find(c => c.kind == "Slider" && c.text == sliderValue).rect;
		return string.Format(CultureInfo.InvariantCulture, "click {0} {1}", r.x + part * r.width, r.y + r.height / 2);
	}

	[Fact]
	public void SetupSavesTheRoundedStartingBallsOnEscapeAndResetGivesThree () {
		Game.Start("0");
		Game.Open(3);
		// One frame passes so the label shows the new count, which 65% along the slider rounds to
		// 4.
		Game.Do(SliderClick("3", 0.65f), "frames 1");
		Assert.NotNull(Game.Control("Starting Balls : 4"));
		Game.Click("Ball Count Reset");
		Game.Do("frames 1");
		Assert.NotNull(Game.Control("Starting Balls : 3"));
		// This value is only saved by Escape, which stores 5.
		Game.Do(SliderClick("3", 0.9f));
		Assert.Contains("scene 1 Menu", Game.Do("key Escape"));
		Assert.Equal(5, PlayerPrefs.GetInt("BallCount"));
	}

	[Fact]
	public void SensitivityMovesTheSetupPaddleAtOnce () {
		Game.Start("0");
		Game.Open(3);
		Game.Do(SliderClick("0.07", 1f / 9f));
		// The last argument compares to three decimal places.
		Assert.Equal(0.02f, GameObject.Find("Paddle").GetComponent<PaddleScript>().sensitivity, 3);
		Game.Do("key Right 10");
		Assert.Equal(1f, GameObject.Find("Paddle").transform.position.x, 3);
		Game.Do("key Left 100");
		Assert.Equal(-5.75f, GameObject.Find("Paddle").transform.position.x, 3);
	}

	[Theory]
	[InlineData(RuntimePlatform.LinuxPlayer, 0.07f)]
	[InlineData(RuntimePlatform.Android, 0.03f)]
	public void WipeMemoryWritesThePlatformsDefaultsBackAndLeaves (RuntimePlatform platform, float sensitivity) {
		Game.Start("0");
		Application.platform = platform;
		PlayerPrefs.SetInt("CurrentLevel", 20);
		Game.Open(3);
		Assert.Equal(sensitivity, PlayerPrefs.GetFloat("PaddleSensitivity"));
		PlayerPrefs.SetInt("PlayerScore", 900);
		// Both sliders are moved first, so the checks after the wipe show the defaults being
		// written back rather than kept.
		Game.Do(SliderClick("3", 1f), SliderClick(sensitivity.ToString(CultureInfo.InvariantCulture), 0.5f));
		Assert.Contains("scene 1 Menu", Game.Click("Wipe Memory"));
		Assert.False(PlayerPrefs.HasKey("CurrentLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerScore"));
		Assert.Equal(sensitivity, PlayerPrefs.GetFloat("PaddleSensitivity"));
		Assert.Equal(3, PlayerPrefs.GetInt("BallCount"));
	}

	[Theory]
	[InlineData(480)]
	[InlineData(800)]
	public void AboutShowsItsTextOpensItsLinksAndEscapeGoesToTheMenu (int width) {
		Game.Start("0");
		Screen.width = width;
		Game.Open(4);
		// The first link is the third control, index 2, after the Box and the TextArea.
		Assert.Equal(new[] { "Box", "TextArea", "Button", "Button", "Button" }, GUI.controls.ConvertAll(c => c.kind));
		string firstLink = Game.Click(GUI.controls[2]);
		Assert.Contains("url http", firstLink);
		Assert.Contains("url https://soundcloud.com/example-artist/", Game.Click("Listen to Sam's Music"));
		Assert.Contains("url http://u3d.as/publisher/affordable-audio-4-everyone/2BB", Game.Click("Visit Audio 4 Everyone"));
		Assert.DoesNotContain("soundcloud", firstLink);
		Assert.DoesNotContain("u3d.as", firstLink);
		Assert.Contains("scene 1 Menu", Game.Do("key Escape"));
	}

	[Theory]
	[InlineData(new string[0], "Guest")]
	[InlineData(new[] { "click 400 300", "type \\b\\b\\b\\b\\bAnna" }, "Anna")]
	public void NameEntrySavesTheNameAndOpensTheMenu (string[] typing, string saved) {
		Game.Start("Name Entry", "frames 1");
		Game.Do(typing);
		Assert.Contains("scene 1 Menu", Game.Click("Play"));
		Assert.Equal(saved, PlayerPrefs.GetString("playerName"));
	}
}
