using UnityEngine;

/// <summary>
/// The scenes, built in code as the player would load them: art and sound are blank placeholders.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Names the build list and every scene's objects in the engine.
	/// </summary>
	public static void Add () {
		Engine.buildList.Clear();
		Engine.scenes.Clear();
		Scene("Loader", Loader);
		Scene("Menu", Menu);
	}

	static void Scene (string name, System.Action build) {
		Engine.buildList.Add(name);
		Engine.scenes[name] = build;
	}

	static GameObject Make (string name, float x, float y, float width = 1f, float height = 1f, Transform parent = null) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0f);
		o.transform.localScale = new Vector3(width, height, 1f);
		return o;
	}

	static void Loader () {
		Jukebox();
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
		menu.playLocation = 5;
		menu.stageLocation = 2;
		menu.setupLocation = 3;
		menu.aboutLocation = 4;
		GameObject title = Make("Title", 0, 4);
		title.AddComponent<AudioSource>();
		title.AddComponent<Animation>().states["Slide In"] = new AnimationState();
		GameObject titleText = Make("Title Text", 0, 4, 6, 1, title.transform);
		titleText.AddComponent<Renderer>();
		AnimationPlayDelay delay = title.AddComponent<AnimationPlayDelay>();
		delay.animationName = "Slide In";
		delay.slideSnap = new AudioClip("Slide Snap");
		delay.subObj = titleText;
		Make("Rotating Piece", 4, 0).AddComponent<Renderer>().gameObject.AddComponent<BasicRotation>().yR = 1f;
		Continue(0);
	}
}
