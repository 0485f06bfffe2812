/*
 * Plays boards through the Game helper and checks the ball, paddle, blocks, power-up drops and
 * moving blocks by their positions, colours, HUD text and live objects. Every test first calls
 * Game.Start("0"), which resets the engine, and then Game.Open to reach a board from the menu, so
 * state left by one test does not reach the next. The assembly runs these tests one at a time.
 * Frame commands advance the game, and positions are then read straight off the transforms, so
 * expected values are sums of per-frame steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests {

	/// <summary>
	/// Looks the blocks up anew on each call instead of keeping an array, so a later call sees the
	/// board as it stands then.
	/// </summary>
	static GameObject[] Blocks () {
		return GameObject.FindGameObjectsWithTag("Blocks");
	}

	/// <summary>
	/// Allows 0.01 world units, since positions are sums of float steps; on failure both vectors
	/// print with two decimals.
	/// </summary>
	static void Near (Vector3 expected, Vector3 actual) {
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", at " + actual);
	}

	[Fact]
	public void BallWaitsOnThePaddleLaunchesBouncesAndCostsABallWhenLost () {
		Game.Start("0");
		Game.Open(5, "key Right 10", "frames 1");
		Transform ball = Game.Find("Ball"), paddle = Game.Find("Paddle");
		// Before launch the ball rides the paddle: it has the same x, and y -1.8 is its resting
		// height.
		Assert.Equal(paddle.position.x, ball.position.x, 3);
		Assert.Equal(-1.8f, ball.position.y, 3);
		// After the launch click, ten frames of (-0.1, +0.1) take the ball from (paddle x, -1.8)
		// to (paddle x - 1, -0.8).
		Game.Do("click 400 480", "frames 10");
		Near(new Vector3(paddle.position.x - 1, -0.8f, 0), ball.position);
		// Steps a frame at a time until x stops falling; x then holds the leftmost point, where
		// the left wall turned the ball.
		float x;
		do {
			x = ball.position.x;
			Game.Do("frames 1");
		} while (ball.position.x < x);
		Assert.InRange(x, -7.25f, -6.5f);
		// Allows up to 1000 frames for the ball to drop below -15; the extra frame lets the lost
		// ball be counted, taking the count from 3 to 2.
		for (int i = 0; i < 1000 && ball.position.y > -15; i++) Game.Do("frames 1");
		Game.Do("frames 1");
		Assert.EndsWith("Balls: 2", GUI.controls[1].text);
		Game.Do("frames 1");
		// One frame later a new ball waits on the paddle at y -1.8.
		Near(new Vector3(paddle.position.x, -1.8f, 0), ball.position);
		// A board played first, before the menu has saved a ball count, starts with three.
		Game.Start("5", "frames 1");
		Assert.EndsWith("Balls: 3", GUI.controls[1].text);
	}

	[Fact]
	public void PaddleBouncesTheBallAndItsEndsSkewIt () {
		Game.Start("0");
		Game.Open(9, "key Start");
		Transform ball = Game.Find("Ball"), paddle = Game.Find("Paddle");
		// A block hit comes before each placing, and two frames let the ball reach the paddle
		// before the following frame's step is measured.
		Game.Hit(Blocks()[0]);
		ball.position = paddle.position + new Vector3(0, 0.6f, 0);
		Game.Do("frames 2");
		Vector3 at = ball.position;
		Game.Do("frames 1");
		Near(at + new Vector3(-0.1f, 0.1f, 0), ball.position);
		Game.Hit(Blocks()[1]);
		ball.position = paddle.position + new Vector3(0.9f, 0.6f, 0);
		Game.Do("frames 2");
		at = ball.position;
		Game.Do("frames 1");
		// A bounce 0.9 right of centre gives a step of (-0.035, 0.11), about 0.115 long and
		// steeper, against (-0.1, 0.1), about 0.141, at the centre.
		Near(at + new Vector3(-0.035f, 0.11f, 0), ball.position);
	}

	[Fact]
	public void PaddleMovesAtTheSavedSensitivityWithinItsLimits () {
		Game.Start("0");
		// The preference is saved before the board opens, so the paddle has it when the scene
		// starts.
		PlayerPrefs.SetFloat("PaddleSensitivity", 0.05f);
		Game.Open(5, "key Right 4");
		Transform paddle = Game.Find("Paddle");
		Assert.Equal(1f, paddle.position.x, 3);
		Game.Do("touch -10 3");
		// The drag moves the paddle 1.5 to the left, from 1 to -0.5.
		Assert.Equal(-0.5f, paddle.position.x, 3);
		Game.Do("key Right 100");
		// Long presses stop at ±5.75, and a large drag at the right limit leaves the paddle there.
		Assert.Equal(5.75f, paddle.position.x, 3);
		Game.Do("touch 100", "frames 1");
		Assert.Equal(5.75f, paddle.position.x, 3);
		Game.Do("key Left 100");
		Assert.Equal(-5.75f, paddle.position.x, 3);
	}

	[Fact]
	public void BlockTakesItsHitsChangingColourScoresAndBreaksWithDebrisAndASound () {
		Game.Start("0");
		PlayerPrefs.SetInt("BallCount", 4);
		Game.Open(25, "key Start");
		GameObject block = Blocks()[0];
		Material look = block.GetComponent<Renderer>().material;
		// Colours are compared as strings, which rounds each channel to three decimals; each hit
		// moves the block one step from red to yellow to blue.
		Assert.Equal(new Color(1f, 0.5f, 0.5f).ToString(), look.color.ToString());
		Game.Hit(block);
		Assert.Equal(new Color(1f, 1f, 0.5f).ToString(), look.color.ToString());
		Game.Hit(block);
		Assert.Equal(new Color(0.5f, 0.5f, 1f).ToString(), look.color.ToString());
		int left = Game.Find("Block Parent").childCount;
		Transform ball = Game.Find("Ball");
		ball.position = block.transform.position + new Vector3(0, 0.52f, 0);
		// The third touch breaks the block: the destroy sound plays from Main Camera, the block
		// compares equal to null, and Block Parent has one child fewer.
		Assert.Matches("sound Main Camera play Block Destroy", Game.Do("frames 1"));
		Assert.True(block == null);
		Assert.Equal(left - 1, Game.Find("Block Parent").childCount);
		Assert.Contains("Score: 00054", GUI.controls[1].text);
		// Within the ball's 0.1 s, touching the next block neither hits it nor scores.
		GameObject next = Blocks()[0];
		ball.position = next.transform.position + new Vector3(0, 0.52f, 0);
		Game.Do("frames 1");
		Assert.Equal(new Color(1f, 0.5f, 0.5f).ToString(), next.GetComponent<Renderer>().material.color.ToString());
		Assert.Contains("Score: 00054", GUI.controls[1].text);
		// Debris from the break falls and fades over 10 frames and is gone within 50 more.
		Transform debris = Game.Find("Template-DestroyedBlock(Clone)");
		Vector3 from = debris.position;
		Game.Do("frames 10");
		Assert.True(debris.position.y < from.y);
		Assert.True(debris.GetComponent<Renderer>().material.color.a < 0.75f);
		Game.Do("frames 50");
		Assert.True(debris == null);
	}

	[Fact]
	public void BrokenBlocksDropThePowerUpsThatTheirNamesSay () {
		Game.Start("0");
		// A fixed seed makes the random drops from the first eight blocks the same on every run.
		Random.InitState(6);
		Game.Open(12, "key Start");
		foreach (GameObject block in Blocks().Take(8)) Game.Hit(block);
		// Trail copies also end in "Ball(Clone)", so they are left out.
		Assert.Contains(Engine.Live(), o => o.name.StartsWith("Template-") && o.name.EndsWith("Ball(Clone)") && !o.name.Contains("Trail"));
		Assert.True(Drops<BreakerPowerupBehavior>("Breaker") && Drops<StretcherPowerupBehavior>("Stretcher") && Drops<SlowBallPowerupBehavior>("Slower")
			&& Drops<SpeedBallPowerupBehavior>("Speed") && Drops<GhostBallPowerupBehavior>("Ghost"));
	}

	static bool Drops<T> (string kind) where T : Component {
		// All is true when nothing matches, so a kind that dropped nothing passes; only a dropped
		// ball without its matching behaviour fails.
		return Engine.Live().Where(o => o.name == "Template-" + kind + "Ball(Clone)").All(o => o.GetComponent<T>() != null);
	}

	[Theory]
	[InlineData(7, -5f, 5f, 3f, 3f)]
	[InlineData(10, 0f, 0f, 1f, 4.5f)]
	[InlineData(13, -2f, 2f, 1.5f, 4f)]
	public void MovingBlocksTurnAtTheirLimits (int scene, float left, float right, float down, float up) {
		Game.Start("0");
		Game.Open(scene);
		Transform block = Blocks().Last().transform;
		float minX = 9, maxX = -9, minY = 9, maxY = -9;
		for (int i = 0; i < 600; i++) {
			Game.Do("frames 1");
			minX = System.Math.Min(minX, block.position.x);
			maxX = System.Math.Max(maxX, block.position.x);
			minY = System.Math.Min(minY, block.position.y);
			maxY = System.Math.Max(maxY, block.position.y);
		}
		// Floats are compared exactly, so the block must reach each limit exactly before turning;
		// for example, scene 10 keeps x at 0 and moves y between 1 and 4.5.
		Assert.Equal(new[] { left, right, down, up }, new[] { minX, maxX, minY, maxY });
	}
}
