/*
 * Builds every scene in code and registers each builder with the engine, so that loading a scene
 * name runs its function and creates its objects. Add must run before any scene loads, and the
 * order of its Scene calls fixes each build index; the index fields set in Loader, Menu, Setup and
 * Board depend on that order. Each builder uses Make for positioned, scaled objects, then attaches
 * components and sets their public fields. The boards share Paddle, BallParts, Block, Wall and
 * Template, and every scene either makes the jukebox or adds a JukeboxContinue naming the song to
 * play.
 */
using UnityEngine;

/// <summary>
/// The scenes, built in code as the player would load them: art and sound are blank placeholders.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Names the build list and every scene's objects in the engine.
	/// </summary>
	public static void Add () {
		// Clearing first lets Add run again without duplicate build entries.
		Engine.buildList.Clear();
		Engine.scenes.Clear();
		Scene("Loader", Loader);
		Scene("Menu", Menu);
		Scene("Stage Select", StageSelect);
		Scene("Setup", Setup);
		Scene("About", About);
		for (int board = 1; board <= 30; board++) {
			// A for loop's variable is shared by all iterations, so without this copy every lambda
			// would see the value after the loop, 31.
			int b = board;
			// Board b sits at build index b + 4, and the names count ten boards a sector: b = 11
			// gives "Sector 2 Board 01" and b = 30 gives "Sector 3 Board 10".
			Scene("Sector " + ((b - 1) / 10 + 1) + " Board " + ((b - 1) % 10 + 1).ToString("00"), () => Board(b));
		}
		// This scene is only in scenes, not the build list, so Engine.Load finds it by name with
		// loadedLevel -1, and Application.LoadLevel cannot reach it by index.
		Engine.scenes["Name Entry"] = NameEntryScene;
	}

	static void Scene (string name, System.Action build) {
		// The build index is the list position, so it follows the call order in Add.
		Engine.buildList.Add(name);
		Engine.scenes[name] = build;
	}

	/// <summary>
	/// An object at x, y (local to the parent), scaled width by height: a collider's box.
	/// </summary>
	static GameObject Make (string name, float x, float y, float width = 1f, float height = 1f, Transform parent = null) {
		GameObject o = new GameObject(name);
		// The parent is set before localPosition, so x and y are relative to the parent; with no
		// parent they are world coordinates.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0f);
		o.transform.localScale = new Vector3(width, height, 1f);
		return o;
	}

	static void Loader () {
		Jukebox();
		// 1 is the Menu's build index.
		Make("GameStart", 0, 0).AddComponent<GameStart>().mainMenuLocation = 1;
	}

	/// <summary>
	/// The one jukebox, kept across scenes: song 0 for the menus, 1 for the boards.
	/// </summary>
	static void Jukebox () {
		GameObject jukebox = Make("Jukebox", 0, 0);
		jukebox.AddComponent<AudioSource>();
		jukebox.AddComponent<JukeboxControl>().songs = new[] { new AudioClip("Menu Song"), new AudioClip("Level Song") };
		jukebox.AddComponent<DontDestroyOnLoad>();
	}

	static void Continue (int song) {
		Make("JukeboxContinue", 0, 0).AddComponent<JukeboxContinue>().songNumber = song;
	}

	static void Menu () {
		MenuButtonControl menu = Make("MenuButtonControl", 0, 0).AddComponent<MenuButtonControl>();
		menu.invisiButton = new GUIStyle();
		menu.smallMobileSkin = new GUISkin();
		menu.largeMobileSkin = new GUISkin();
		// These match the order in Add: 5 is Sector 1 Board 01, 2 is Stage Select, 3 is Setup and
		// 4 is About.
		menu.playLocation = 5;
		menu.stageLocation = 2;
		menu.setupLocation = 3;
		menu.aboutLocation = 4;
		GameObject title = Make("Title", 0, 4);
		title.AddComponent<AudioSource>();
		title.AddComponent<Animation>().states["Slide In"] = new AnimationState();
		GameObject titleText = Make("Title Text", 0, 0, 6, 1, title.transform);
		titleText.AddComponent<Renderer>();
		AnimationPlayDelay delay = title.AddComponent<AnimationPlayDelay>();
		delay.animationName = "Slide In";
		delay.slideSnap = new AudioClip("Slide Snap");
		delay.subObj = titleText;
		Make("Rotating Piece", 4, 0).AddComponent<Renderer>().gameObject.AddComponent<BasicRotation>().yR = 1f;
		Continue(0);
	}

	static void StageSelect () {
		StageMenu stages = Make("StageMenu", 0, 0).AddComponent<StageMenu>();
		stages.smallMobileSkin = new GUISkin();
		stages.largeMobileSkin = new GUISkin();
		Continue(0);
	}

	/// <summary>
	/// The setup screen, with a paddle to try the sensitivity on.
	/// </summary>
	static void Setup () {
		GameConfiguration setup = Make("GameConfiguration", 0, 0).AddComponent<GameConfiguration>();
		// 1 is the Menu's build index.
		setup.nextLevel = 1;
		setup.smallMobileSkin = new GUISkin();
		setup.largeMobileSkin = new GUISkin();
		Paddle();
		PowerupSounds();
		Continue(0);
	}

	static void About () {
		AboutScreen about = Make("AboutScreen", 0, 0).AddComponent<AboutScreen>();
		about.smallMobileSkin = new GUISkin();
		about.largeMobileSkin = new GUISkin();
		Continue(0);
	}

	static void NameEntryScene () {
		Jukebox();
		Make("NameEntry", 0, 0).AddComponent<NameEntry>().skinOfChoice = new GUISkin();
	}

	static void Paddle () {
		GameObject paddle = Make("Paddle", 0, -3);
		paddle.AddComponent<AudioSource>();
		paddle.AddComponent<Rigidbody>();
		paddle.AddComponent<Animation>().states["ArmatureAction"] = new AnimationState();
		paddle.AddComponent<PaddleScript>().openingClosingSound = new AudioClip("Paddle Stretch");
		// The three boxes abut: left spans -1.2 to -0.6, mid -0.6 to 0.6 and right 0.6 to 1.2.
		// Because they share the root that holds the Rigidbody, they never trigger each other.
		Make("Left Paddle", -0.9f, 0, 0.6f, 0.3f, paddle.transform).AddComponent<Collider>();
		Make("Mid Paddle", 0, 0, 1.2f, 0.3f, paddle.transform).AddComponent<Collider>();
		Make("Right Paddle", 0.9f, 0, 0.6f, 0.3f, paddle.transform).AddComponent<Collider>();
	}

	static void PowerupSounds () {
		GameObject sounds = Make("Powerup Sound Effects", 0, 0);
		sounds.AddComponent<AudioSource>();
		PowerupSoundEffects effects = sounds.AddComponent<PowerupSoundEffects>();
		effects.speedBall = new AudioClip("Speed Ball");
		effects.slowBall = new AudioClip("Slow Ball");
		effects.breakerBall = new AudioClip("Breaker Ball");
		effects.extender = new AudioClip("Extender");
		effects.ghostBall = new AudioClip("Ghost Ball");
	}

	/// <summary>
	/// A board (1 to 30): board + 2 blocks in rows of eight, taking 1 to 3 hits by row and sector, every
	/// third board with a moving block.
	/// </summary>
	static void Board (int board) {
		GameObject host = Make("Camera Host", 0, 0);
		host.AddComponent<RotatingCameraHost>();
		GameObject camera = Make("Main Camera", 0, 3, 1, 1, host.transform);
		// Make sets z to 0, so the camera's depth is set here, 16 units back.
		camera.transform.localPosition = new Vector3(0, 3, -16);
		camera.AddComponent<AudioSource>();
		GameLogicScript logic = camera.AddComponent<GameLogicScript>();
		// Board b is at build index b + 4, so b + 5 is the next board; after board 30, play
		// returns to the Menu at 1.
		logic.nextLevel = board == 30 ? 1 : board + 5;
		logic.mainMenu = 1;
		logic.destroyHit = new AudioClip("Block Destroy");
		logic.altDestroyHit = new AudioClip("Block Destroy Alt");
		logic.smallMobileSkin = new GUISkin();
		logic.largeMobileSkin = new GUISkin();
		Make("Background", 0, 0, 40, 30).AddComponent<Renderer>().gameObject.AddComponent<SnapToCamera>();

		GameObject ball = Make("Ball", 0, -1.8f);
		ball.AddComponent<AudioSource>();
		ball.AddComponent<Rigidbody>();
		BallScript ballScript = ball.AddComponent<BallScript>();
		ballScript.normalHit = new AudioClip("Ball Hit");
		ballScript.altHit = new AudioClip("Ball Hit Alt");
		ballScript.invisiButton = new GUIStyle();
		BallParts(ball, "Ball");
		Paddle();

		GameObject blocks = Make("Block Parent", 0, 0);
		// Columns run from x -5.25 to 5.25 in steps of 1.5, and rows run down from y 8.5 in steps
		// of 0.9. Hits cycle 1, 2, 3 by row, shifted by the sector: board 12 has 14 blocks, with
		// row 0 taking 2 hits and row 1 taking 3.
		for (int i = 0; i < board + 2; i++) {
			int row = i / 8;
			Block(blocks, -5.25f + 1.5f * (i % 8), 8.5f - 0.9f * row, 1 + (row + (board - 1) / 10) % 3);
		}
		if (board % 3 == 0) {
			// Boards 3, 12, 21 and 30 get BlockBackForth; 6, 15 and 24 get BlockUpDown; 9, 18 and
			// 27 get BlockCircleMovement. The moving block is in addition to the board + 2 blocks.
			switch (board / 3 % 3) {
				case 1:
					Block(blocks, 0, 3, 2).AddComponent<BlockBackForth>();
					break;
				case 2:
					BlockUpDown upDown = Block(blocks, 0, 2.5f, 2).AddComponent<BlockUpDown>();
					upDown.upLimit = 4.5f;
					upDown.downLimit = 1f;
					break;
				default:
					BlockCircleMovement circle = Block(blocks, -2, 4, 2).AddComponent<BlockCircleMovement>();
					circle.upLimit = 4f;
					circle.downLimit = 1.5f;
					break;
			}
		}
		Transform left = Make("Left Wall", 0, 0).transform, right = Make("Right Wall", 0, 0).transform, top = Make("Top Wall", 0, 0).transform;
		// The side walls stack 14 unit segments from y -3.5 to 9.5 at x ±7.5, and the top row runs
		// from x -7.5 to 7.5 at y 10.25.
		for (int i = 0; i < 14; i++) {
			Wall(left, -7.5f, i - 3.5f, 0.5f, 1f);
			Wall(right, 7.5f, i - 3.5f, 0.5f, 1f);
		}
		for (int i = 0; i < 16; i++) Wall(top, i - 7.5f, 10.25f, 1f, 0.5f);
		GameObject follower = Make("Ball Follower", 0, 0);
		// Set after Make to put the follower 4 units toward the camera from the blocks' plane.
		follower.transform.position = new Vector3(0, 0, -4);
		follower.AddComponent<BallFollower>();

		PowerupSounds();
		GameObject winLose = Make("WinLose Sound Effects", 0, 0);
		winLose.AddComponent<AudioSource>();
		WinLoseSoundEffects winLoseSounds = winLose.AddComponent<WinLoseSoundEffects>();
		winLoseSounds.winAll = new AudioClip("Win");
		winLoseSounds.lose = new AudioClip("Lose");
		winLoseSounds.timeOut = new AudioClip("Time Out");
		GameObject ticker = Make("Ticker Sound Effect", 0, 0);
		ticker.AddComponent<AudioSource>();
		ticker.AddComponent<TickerSoundEffect>().clockTicker = new AudioClip("Clock Ticker");
		Continue(1);

		// Templates far off screen, apart, so that they touch nothing.
		Template("Template-Trail Ball", 0, 0.3f, 0.3f, new Color(0.4f, 0.7f, 1f));
		Template("Template-Ghost Trail Ball", 1, 0.3f, 0.3f, new Color(1f, 1f, 1f, 0.5f));
		Template("Template-DestroyedBlock", 2, 1.2f, 0.5f, new Color(1f, 1f, 1f));
		// x 130 is slot 3 of the Template spacing, between the three templates before it and the
		// powerups at 140 to 180.
		GameObject ghost = Make("Template-Ghost Ball", 130, 100);
		ghost.AddComponent<AudioSource>();
		ghost.AddComponent<Rigidbody>();
		GhostBallScript ghostScript = ghost.AddComponent<GhostBallScript>();
		ghostScript.normalHit = new AudioClip("Ball Hit");
		ghostScript.altHit = new AudioClip("Ball Hit Alt");
		// The engine runs Start and the update messages only for enabled scripts, so this script
		// does nothing each frame; Awake and OnTriggerEnter still reach it.
		ghostScript.enabled = false;
		BallParts(ghost, "Ghost Ball");
		string[] powerups = { "Template-BreakerBall", "Template-StretcherBall", "Template-SlowerBall", "Template-SpeedBall", "Template-GhostBall" };
		for (int i = 0; i < powerups.Length; i++) {
			GameObject powerup = Template(powerups[i], 4 + i, 0.5f, 0.5f, new Color(1f, 1f, 1f));
			powerup.AddComponent<Collider>();
			// Animation.Play looks the name up in states, so a clip can play only if it is added
			// here.
			powerup.AddComponent<Animation>().states["Take 001"] = new AnimationState();
		}
	}

	/// <summary>
	/// The ball's two trigger children: wide and low for side hits, narrow and tall for top and bottom.
	/// </summary>
	static void BallParts (GameObject ball, string name) {
		// Both boxes sit under the ball's root, which holds the Rigidbody, so they never trigger
		// each other but do trigger blocks and walls.
		GameObject sides = Make(name + " Sides", 0, 0, 0.8f, 0.3f, ball.transform);
		sides.AddComponent<Collider>();
		sides.AddComponent<BallSideways>();
		GameObject upDown = Make(name + " UpDown", 0, 0, 0.3f, 0.8f, ball.transform);
		upDown.AddComponent<Collider>();
		upDown.AddComponent<BallVertical>();
	}

	static GameObject Block (GameObject parent, float x, float y, int hits) {
		// A block is 1.2 by 0.5, so neighbours 1.5 apart in a row leave a 0.3 gap, and rows 0.9
		// apart leave a 0.4 gap.
		GameObject block = Make("Block", x, y, 1.2f, 0.5f, parent.transform);
		block.tag = "Blocks";
		block.AddComponent<Renderer>();
		block.AddComponent<Collider>();
		block.AddComponent<BlockScript>().hitCount = hits;
		return block;
	}

	static void Wall (Transform wall, float x, float y, float width, float height) {
		// Segment boxes meet edge to edge, and the walls' roots hold no Rigidbody, so a segment
		// triggers only against objects whose root has one, such as the ball and paddle.
		GameObject segment = Make("Wall Segment", x, y, width, height, wall);
		segment.tag = "Always Block";
		segment.AddComponent<Collider>();
		segment.AddComponent<Renderer>();
		segment.AddComponent<ProximityVis>();
	}

	static GameObject Template (string name, int slot, float width, float height, Color colour) {
		// Slot n sits at x 100 + 10n, y 100, ten units apart, which is wider than any template's
		// box.
		GameObject template = Make(name, 100 + 10 * slot, 100, width, height);
		template.AddComponent<Renderer>().material.color = colour;
		return template;
	}
}
