/*
 * Plays boards to their ends (won, lost, timed out or finished) and checks the sounds, messages,
 * saved preferences and the scene loaded afterwards. Blocks are removed either by Game.Hit, which
 * scores, or by LeaveBlocks, which destroys them without the ball. Frame commands then run the
 * delays before the next scene. Hud finds the HUD by its "Level: " prefix rather than by its index
 * among the controls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelEndTests {

	static string Hud () {
		return GUI.controls.First(c => c.text.StartsWith("Level: ")).text;
	}

	/// <summary>
	/// Takes blocks off the board as if broken, keeping the given number.
	/// </summary>
	static void LeaveBlocks (int left) {
		// Skip keeps the first blocks of the lookup, as many as left says; the frame afterwards
		// lets the destroys take effect, since Destroy acts at the end of a frame.
		foreach (GameObject block in GameObject.FindGameObjectsWithTag("Blocks").Skip(left)) Object.Destroy(block);
		Game.Do("frames 1");
	}

	[Fact]
	public void WinningABoardSavesScoreExtraBallAndProgressThenOpensTheNext () {
		Game.Start("0");
		Game.Open(5, "key Start");
		string output = "";
		// Hitting every block wins the board; only the last Hit's output is kept, and it holds the
		// win sound.
		foreach (GameObject block in GameObject.FindGameObjectsWithTag("Blocks")) output = Game.Hit(block);
		Assert.Contains("sound WinLose Sound Effects play Win", output);
		Assert.NotNull(Game.Control("You Win an Extra Ball!"));
		Transform ball = Game.Find("Ball");
		Vector3 stopped = ball.position;
		// After the win the ball stays still for 50 frames; the next 50 load board 02 with the
		// score, 3 + 1 balls and level 6 saved.
		Game.Do("frames 50");
		Assert.Equal(stopped, ball.position);
		output = Game.Do("frames 50");
		Assert.Contains("scene 6 Sector 1 Board 02", output);
		Assert.Equal(75, PlayerPrefs.GetInt("CurrentScore"));
		Assert.Equal(4, PlayerPrefs.GetInt("TempBalls"));
		Assert.Equal(6, PlayerPrefs.GetInt("CurrentLevel"));
		Game.Do("frames 1");
		Assert.Equal("Level: Sector 1 Board 02\t\tScore: 00075\t\tBalls: 4", Hud());
	}

	[Fact]
	public void RandomPlayWinsOpenAnyBoardAndNeverLowerTheSavedLevel () {
		Game.Start("0");
		Game.Open(5);
		// With Random set and the saved level at 40, the next board is any of scenes 5 to 34, and
		// the saved level stays 40.
		PlayerPrefs.SetInt("Random", 0);
		PlayerPrefs.SetInt("CurrentLevel", 40);
		LeaveBlocks(0);
		Game.Do("frames 110");
		Assert.InRange(Application.loadedLevel, 5, 34);
		Assert.Equal(40, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void UnderATenthOfTheBlocksLeftTheBoardTimesOut () {
		Game.Start("0");
		Game.Open(33);
		Assert.Equal(31, GameObject.FindGameObjectsWithTag("Blocks").Length);
		// Three of the 31 blocks left start no countdown; one block fewer starts the ticker at 30
		// s.
		LeaveBlocks(3);
		Assert.Null(Game.Control("Time Remaining: 30"));
		Object.Destroy(GameObject.FindGameObjectsWithTag("Blocks")[0]);
		Assert.Contains("sound Ticker Sound Effect play Clock Ticker", Game.Do("frames 2"));
		Assert.NotNull(Game.Control("Time Remaining: 30"));
		// Fifty frames take the countdown from 30 to 29, so 1460 more frames run out the time; the
		// time-out sound plays, but the next board loads only 100 frames later, with 3 balls and a
		// score of 0 saved.
		Game.Do("frames 50");
		Assert.NotNull(Game.Control("Time Remaining: 29"));
		string output = Game.Do("frames 1460");
		Assert.Contains("sound Ticker Sound Effect stop Clock Ticker", output);
		Assert.Contains("sound WinLose Sound Effects play Time Out", output);
		Assert.DoesNotContain("scene", output);
		output = Game.Do("frames 100");
		Assert.Contains("scene 34 Sector 3 Board 10", output);
		Assert.Equal(3, PlayerPrefs.GetInt("TempBalls"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
	}

	[Fact]
	public void LosingTheLastBallShowsYouLoseAndTheMenuHoldsTheScore () {
		Game.Start("0");
		PlayerPrefs.SetInt("BallCount", 1);
		Game.Open(5, "key Start");
		Game.Hit(GameObject.FindGameObjectsWithTag("Blocks")[0]);
		// With a single ball, a ball placed 0.05 above -15 drops below it within two frames, which
		// ends the game.
		Game.Find("Ball").position = new Vector3(0, -14.95f, 0);
		string output = Game.Do("frames 2");
		Assert.Contains("sound WinLose Sound Effects play Lose", output);
		Assert.NotNull(Game.Control("You Lose!"));
		Assert.Null(GameObject.Find("Ball"));
		output = Game.Do("frames 110");
		Assert.Contains("scene 1 Menu", output);
		Assert.NotNull(Game.Control("High Score : 75"));
	}

	[Fact]
	public void WinningTheLastBoardFinishesTheGame () {
		Game.Start("0");
		Game.Open(34);
		LeaveBlocks(0);
		Game.Do("frames 1");
		// On the last board, winning shows the finish message instead of the extra ball and then
		// returns to the menu.
		Assert.NotNull(Game.Control("You Finished the Game!\nRandom Play Option Enabled"));
		Assert.Null(Game.Control("You Win an Extra Ball!"));
		Assert.Contains("scene 1 Menu", Game.Do("frames 110"));
	}

	[Fact]
	public void HudShowsTheBoardScoreAndBallsTogglesMusicAndEscapeSavesTheScore () {
		Game.Start("0");
		Game.Open(5, "key Start");
		Game.Hit(GameObject.FindGameObjectsWithTag("Blocks")[0]);
		// The fields are tab-separated, and the score is padded to five digits.
		Assert.Equal("Level: Sector 1 Board 01\t\tScore: 00025\t\tBalls: 3", Hud());
		Assert.Contains("sound Jukebox pause Level Song", Game.Click("Toggle Music"));
		Game.Do("frames 10");
		Assert.Contains("sound Jukebox play Level Song", Game.Click("Toggle Music"));
		// Escape leaves for the menu, which a frame later shows this score as the high score.
		Assert.Contains("scene 1 Menu", Game.Do("key Escape"));
		Game.Do("frames 1");
		Assert.NotNull(Game.Control("High Score : 25"));
	}
}
