/*
 * Drops each power-up onto the paddle and measures its effect on ball speed, trail colour, paddle
 * width and block hits, and how long that effect lasts. Drop copies a template and adds the
 * behaviour by hand, and Catch lets it fall onto the paddle. Wait pins the ball at (5, 0) frame by
 * frame so it meets nothing, and Step measures one free frame of vertical movement. Durations are
 * counted in frames, 50 to a second, and timed power-ups are caught twice to show that a second
 * catch restarts the time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerupTests {

	/// <summary>
	/// Drops a power-up at the point as a broken block does.
	/// </summary>
	static void Drop<T> (string template, Vector3 at) where T : Component {
		((GameObject)Object.Instantiate(GameObject.Find(template), at, Quaternion.Euler(0, 0, 0))).AddComponent<T>();
	}

	/// <summary>
	/// Drops a power-up just over the Mid Paddle and lets it fall onto it.
	/// </summary>
	static string Catch<T> (string template) where T : Component {
		// The power-up starts 0.7 right of centre and 1 above, so 15 frames let it fall onto the
		// paddle and be caught.
		Drop<T>(template, Game.Find("Paddle").position + new Vector3(0.7f, 1f, 0));
		return Game.Do("frames 15");
	}

	/// <summary>
	/// Holds the ball in the open, clear of everything, for the frames.
	/// </summary>
	static void Wait (int frames) {
		for (int i = 0; i < frames; i++) {
			// The ball is set again before every frame, since otherwise it would move on and
			// bounce.
			Game.Find("Ball").position = new Vector3(5, 0, 0);
			Game.Do("frames 1");
		}
	}

	/// <summary>
	/// How far the ball moves up or down in a frame.
	/// </summary>
	static float Step () {
		Transform ball = Game.Find("Ball");
		// Wait first puts the ball back at (5, 0), so the measured frame starts in the open; the
		// unpowered step is 0.1.
		Wait(1);
		float y = ball.position.y;
		Game.Do("frames 1");
		return System.Math.Abs(ball.position.y - y);
	}

	static string Trail () {
		return GameObject.Find("Template-Trail Ball").GetComponent<Renderer>().material.color.ToString();
	}

	[Fact]
	public void BreakerBreaksEveryBlockInOneHitAndPassesThroughAllButWallsForFiveSeconds () {
		Game.Start("0");
		Game.Open(25, "key Start");
		string normal = Trail();
		// Breaker turns the trail red and breaks a block in one Hit with no ball sound, yet the
		// ball still sounds on the left wall at x -6.9.
		Assert.Contains("sound Powerup Sound Effects play Breaker Ball", Catch<BreakerPowerupBehavior>("Template-BreakerBall"));
		Assert.Equal(new Color(1, 0, 0).ToString(), Trail());
		GameObject[] blocks = GameObject.FindGameObjectsWithTag("Blocks");
		Assert.DoesNotContain("sound Ball play", Game.Hit(blocks[0]));
		Assert.True(blocks[0] == null);
		Game.Find("Ball").position = new Vector3(-6.9f, 2, 0);
		Assert.Contains("sound Ball play", Game.Do("frames 1"));
		// 250 frames (five seconds) end the breaker: the trail is back, the ball sounds on a block
		// again, and that block's hitCount reads 2.
		Wait(250);
		Assert.Equal(normal, Trail());
		Assert.Contains("sound Ball play", Game.Hit(blocks[1]));
		Assert.Equal(2, blocks[1].GetComponent<BlockScript>().hitCount);
	}

	static void ChangesTheBallsSpeedForFiveSecondsAfterTheLastCatch<T> (string template, string sound, Color trail, float step) where T : Component {
		Game.Start("0");
		Game.Open(5, "key Start");
		string normal = Trail();
		Assert.Contains("sound Powerup Sound Effects play " + sound, Catch<T>(template));
		Assert.Equal(trail.ToString(), Trail());
		Assert.Equal(step, Step(), 3);
		// The second catch comes 150 frames after the first; 150 frames later, 300 after the
		// first, the speed is still changed, so the catch restarted the time, and 100 frames more
		// end it.
		Wait(150);
		Catch<T>(template);
		Wait(150);
		Assert.Equal(step, Step(), 3);
		Wait(100);
		// 0.1 per frame is the normal step; slow gives 0.05 (half) and speed gives 0.15 (half
		// again).
		Assert.Equal(0.1f, Step(), 3);
		Assert.Equal(normal, Trail());
	}

	[Fact]
	public void SlowBallHalvesTheBallsSpeed () {
		ChangesTheBallsSpeedForFiveSecondsAfterTheLastCatch<SlowBallPowerupBehavior>("Template-SlowerBall", "Slow Ball", new Color(0, 1, 0), 0.05f);
	}

	[Fact]
	public void SpeedBallSpeedsTheBallUpByHalf () {
		ChangesTheBallsSpeedForFiveSecondsAfterTheLastCatch<SpeedBallPowerupBehavior>("Template-SpeedBall", "Speed Ball", new Color(1, 1, 0), 0.15f);
	}

	[Fact]
	public void StretcherWidensThePaddleOnceAndContractsFiveSecondsAfterTheLastCatch () {
		Game.Start("0");
		Game.Open(5);
		string output = Catch<StretcherPowerupBehavior>("Template-StretcherBall");
		Assert.Contains("sound Powerup Sound Effects play Extender", output);
		Assert.Contains("animation Paddle play ArmatureAction", output);
		Assert.Contains("sound Paddle play Paddle Stretch", output);
		Transform left = Game.Find("Left Paddle"), mid = Game.Find("Mid Paddle"), right = Game.Find("Right Paddle");
		// When wide, the paddle's ends sit at ±1.35 and its middle is scaled 2.3, against ±0.9 and
		// 1.2 when contracted.
		Assert.Equal(new[] { -1.35f, 1.35f, 2.3f }, new[] { left.localPosition.x, right.localPosition.x, mid.localScale.x }, new Close());
		Game.Do("frames 100");
		Catch<StretcherPowerupBehavior>("Template-StretcherBall");
		// A second catch at 100 frames keeps the paddle wide past 300 frames, more than five
		// seconds after the first catch; the next 60 frames play the stretch backwards.
		Game.Do("frames 200");
		Assert.Equal(new[] { -1.35f, 1.35f, 2.3f }, new[] { left.localPosition.x, right.localPosition.x, mid.localScale.x }, new Close());
		Assert.Contains("animation Paddle play ArmatureAction backwards", Game.Do("frames 60"));
		Assert.Equal(new[] { -0.9f, 0.9f, 1.2f }, new[] { left.localPosition.x, right.localPosition.x, mid.localScale.x }, new Close());
	}

	/// <summary>
	/// GetHashCode gives 0 for every value, so matching falls to Equals with its 0.001 tolerance.
	/// </summary>
	class Close : System.Collections.Generic.IEqualityComparer<float> {
		public bool Equals (float a, float b) { return System.Math.Abs(a - b) < 0.001f; }
		public int GetHashCode (float f) { return 0; }
	}

	[Fact]
	public void GhostBallMovesByItselfBreaksBlocksLeavesATrailAndIsGoneBelowTheScreen () {
		Game.Start("0");
		Game.Open(5, "key Start");
		Wait(1);
		Assert.Contains("sound Powerup Sound Effects play Ghost Ball", Catch<GhostBallPowerupBehavior>("Template-GhostBall"));
		Transform ghost = Game.Find("Template-Ghost Ball(Clone)");
		Assert.Equal("Ghost Balls", ghost.tag);
		Vector3 from = ghost.position;
		// While the ball is held, the ghost still moves (-0.5, 0.5) in five frames, which is 0.1
		// per axis per frame.
		Wait(5);
		Assert.Equal((from + new Vector3(-0.5f, 0.5f, 0)).ToString(), ghost.position.ToString());
		Assert.NotNull(GameObject.Find("Template-Ghost Trail Ball(Clone)"));
		GameObject block = GameObject.FindGameObjectsWithTag("Blocks")[0];
		// Two passes over the block, each followed by six frames away as in Game.Hit, break it.
		for (int i = 0; i < 2; i++) {
			ghost.position = block.transform.position + new Vector3(0, 0.52f, 0);
			Game.Do("frames 1");
			ghost.position = new Vector3(0, 0, 0);
			Game.Do("frames 6");
		}
		Assert.True(block == null);
		// A ghost ball placed below the screen is destroyed within a frame.
		ghost.position = new Vector3(0, -15.5f, 0);
		Game.Do("frames 1");
		Assert.True(ghost == null);
	}

	[Fact]
	public void LevelEndStopsGhostBalls () {
		Game.Start("0");
		Game.Open(5);
		Catch<GhostBallPowerupBehavior>("Template-GhostBall");
		// Destroying every block ends the level, and from then on the ghost ball no longer moves.
		foreach (GameObject block in GameObject.FindGameObjectsWithTag("Blocks")) Object.Destroy(block);
		Game.Do("frames 2");
		Transform ghost = Game.Find("Template-Ghost Ball(Clone)");
		Vector3 stopped = ghost.position;
		Game.Do("frames 10");
		Assert.Equal(stopped, ghost.position);
	}

	[Fact]
	public void PowerUpsNotCaughtFallAndAreGoneWithinTheirTime () {
		Game.Start("0");
		Game.Open(5);
		Drop<BreakerPowerupBehavior>("Template-BreakerBall", new Vector3(-5, 5, 0));
		Drop<SpeedBallPowerupBehavior>("Template-SpeedBall", new Vector3(5, 5, 0));
		Game.Do("frames 10");
		Transform breaker = Game.Find("Template-BreakerBall(Clone)"), speed = Game.Find("Template-SpeedBall(Clone)");
		Assert.True(breaker.position.y < 5);
		// The breaker is gone within 255 frames while the speed ball still exists; the speed ball
		// is gone within 505.
		Game.Do("frames 245");
		Assert.True(breaker == null);
		Assert.False(speed == null);
		Game.Do("frames 250");
		Assert.True(speed == null);
	}
}
