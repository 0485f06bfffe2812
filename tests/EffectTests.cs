/*
 * Checks the effects that follow the ball: its fading trail of copies, the glow its passing leaves
 * on wall segments, and the follower and camera that track it. Each test opens board 5 from a
 * reset engine and reads material colours and transforms after frame commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests {

	[Fact]
	public void BallLeavesATrailOfCopiesThatFadeAndVanish () {
		Game.Start("0");
		Game.Open(5, "key Start", "frames 60");
		GameObject[] trail = Engine.Live().Where(o => o.name == "Template-Trail Ball(Clone)").ToArray();
		Assert.InRange(trail.Length, 38, 42);
		// The first copy is older and fainter than a recent one, and two frames later it is gone.
		Assert.True(trail[0].GetComponent<Renderer>().material.color.a < trail[trail.Length - 2].GetComponent<Renderer>().material.color.a);
		Game.Do("frames 2");
		Assert.True(trail[0] == null);
	}

	static Material Segment (string wall, float y) {
		// Picks a segment by wall name and exact y, so the y given must equal a segment's
		// position.
		return Engine.Live().First(o => o.name == "Wall Segment" && o.transform.parent.name == wall && o.transform.position.y == y).GetComponent<Renderer>().material;
	}

	[Fact]
	public void WallSegmentsGlowBlueByTheBallDimWhiteByAGhostBallAndFadeAfter () {
		Game.Start("0");
		Game.Open(5, "key Start");
		Game.Find("Ball").position = new Vector3(-6.2f, 2.5f, 0);
		Game.Do("frames 1");
		Game.Find("Ball").position = new Vector3(-7f, 2.5f, 0);
		Object.Instantiate(GameObject.Find("Template-Ghost Ball"), new Vector3(7f, 4.5f, 0), Quaternion.Euler(0, 0, 0));
		Game.Do("frames 1");
		Material byBall = Segment("Left Wall", 2.5f), byGhost = Segment("Right Wall", 4.5f);
		// The ball near the left wall lights its segment full blue, while a ghost ball near the
		// right wall lights one dim grey.
		Assert.Equal(new Color(0, 0, 1).ToString(), byBall.GetColor("_Emission").ToString());
		Assert.Equal(new Color(0.33f, 0.33f, 0.33f).ToString(), byGhost.GetColor("_Emission").ToString());
		Assert.Equal(1f, byBall.color.a);
		Game.Find("Ball").position = new Vector3(0, 2, 0);
		Game.Do("frames 60");
		Assert.InRange(byBall.GetColor("_Emission").b, 0.85f, 0.95f);
		Game.Do("frames 100");
		Assert.InRange(byBall.GetColor("_Emission").b, 0f, 0.01f);
		// Once the glow has faded, alpha falls with distance: 0.6 over the ball's distance to the
		// segment at (-7.5, 2.5), so 0.6 at 1 unit and 0.1 at 6.
		Assert.Equal(0.6f / Vector3.Distance(Game.Find("Ball").position, new Vector3(-7.5f, 2.5f, 0)), byBall.color.a, 2);
	}

	[Fact]
	public void FollowerClosesInOnTheBallTheCameraHostTurnsWithItAndTheBackgroundStaysAtTheCamera () {
		Game.Start("0");
		Game.Open(5, "key Start");
		Transform ball = Game.Find("Ball"), follower = Game.Find("Ball Follower"), camera = Game.Find("Main Camera");
		float before = Vector3.Distance(new Vector3(3, 4, 0), follower.position);
		for (int i = 0; i < 200; i++) {
			ball.position = new Vector3(3, 4, 0);
			Game.Do("frames 1");
		}
		Assert.True(before > 6 && Vector3.Distance(ball.position, follower.position) < 3);
		// The camera sits 16 units out and turns 2 degrees per unit of follower x: with the
		// follower at x = 3, that is 6 degrees and camera x ≈ -16 × 0.1045 = -1.67.
		float turn = follower.position.x * 2 * System.MathF.PI / 180;
		Assert.Equal(-16 * System.MathF.Sin(turn), camera.position.x, 3);
		Assert.Equal(camera.position, Game.Find("Background").position);
	}
}
