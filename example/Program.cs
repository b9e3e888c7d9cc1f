// The start: does the host's part. It builds the game's two scenes in code (level 0 the menu,
// level 1 the game), plays the frames and takes typed commands in place of taps, tilt and back key.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static Mainui mainui;
	public static PlayerBird bird;
	public static UIViewport viewport;

	/// <summary>
	/// Two arguments, width then height in pixels, replace the 1280x720 screen before any scene is
	/// built. One frame runs before the first command, so the menu's Start methods have run. The
	/// loop ends at the end of input, or once Quit sets isQuitting.
	/// </summary>
	public static void Main (string[] args)
	{
		if (args.Length == 2) {
			Screen.width = int.Parse (args[0]);
			Screen.height = int.Parse (args[1]);
		}
		Register ();
		Application.LoadLevel (0);
		Engine.Frame ();
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Command (line));
	}

	public static void Register ()
	{
		// The array index is the level number: 0 runs Menu and 1 runs Game. The tests call this as
		// well, so they build the same scenes.
		Application.levels = new Action[] { Menu, Game };
	}

	// Plays one frame (or N) after the command and returns the state line.
	public static string Command (string line)
	{
		string[] words = line.Split (' ');
		int frames = 1;
		bool menu = Application.loadedLevel == 0;
		// A command guarded by when menu or when !menu, given in the other level, falls to default
		// like an unknown word and returns the help line with no frame played.
		switch (words[0]) {
		case "sound" when menu:
			UIEventListener.Get (mainui.soundBtn.gameObject).OnClick ();
			break;
		case "begin" when menu:
			mainui.BeginClick ();
			break;
		case "back":
			// Engine.Frame resets keyDown to None after its frame, so the key is down for one
			// frame.
			Input.keyDown = KeyCode.Escape;
			break;
		case "jump" when !menu:
			UIEventListener.Get (bird.jumpBtn.gameObject).OnPress (true);
			break;
		case "tilt":
			// Only x is set and nothing resets it, so the tilt holds until the next tilt command.
			Input.acceleration = new Vector3 (float.Parse (words[1]), 0, 0);
			break;
		case "frames":
			// A count of zero or less plays no frame and just reports the state.
			frames = int.Parse (words[1]);
			break;
		case "log":
			foreach (CameraAdjust adjust in Alive<CameraAdjust> ())
				adjust.LogPixelRect ();
			break;
		default:
			return "commands: sound, begin, back (menu); jump (game); tilt X, frames N, log";
		}
		for (int i = 0; i < frames && !Application.isQuitting; i++)
			Engine.Frame ();
		// The line is chosen by the level loaded after the frames, so begin already returns the
		// game line.
		if (Application.loadedLevel == 0)
			return string.Format ("sound icon {0}, best score {1}, music volume {2}", mainui.soundIcon.spriteName, mainui.bestScore.text, MusicControl.instance.auds.volume);
		Vector3 p = bird.transform.localPosition;
		// Only active RoadItem objects are counted, so the inactive prototypes from Platform are
		// left out.
		return string.Format ("bird ({0:F1}, {1:F1}), camera y {2:F1}, platforms {3}, grounded {4}, gameover {5}, viewport {6}", p.x, p.y, CameraMove.cameraY,
			Alive<RoadItem> ().Length, bird.GetComponent<CharacterController> ().isGrounded, CameraMove.isGameover, viewport.camera.rect);
	}

	public static T[] Alive<T> () where T : Component
	{
		return GameObject.all.Where (go => go.activeInHierarchy).Select (go => go.GetComponent<T> ()).Where (c => c != null).ToArray ();
	}

	/// <summary>
	/// The position is in the parent's units. Under the game root, scaled 2/720, the ground's -350
	/// is about -0.972 world units.
	/// </summary>
	static GameObject Child (string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static void Menu ()
	{
		GameObject music = new GameObject ("Music");
		MusicControl control = music.AddComponent<MusicControl> ();
		control.self = music.AddComponent<AudioSource> ();
		control.auds = music.AddComponent<AudioSource> ();
		control.click = new AudioClip { name = "click" };
		control.gameover = new AudioClip { name = "gameover" };
		control.release = new AudioClip { name = "release" };

		GameObject root = new GameObject ("UI Root");
		root.AddComponent<Camera> ();
		root.AddComponent<CameraAdjust> ().cameraType = CameraAdjust.CameraType.CameraUI;
		mainui = root.AddComponent<Mainui> ();
		mainui.soundBtn = Child ("SoundButton", root, 300, -200).AddComponent<UIButton> ();
		mainui.soundIcon = Child ("SoundIcon", mainui.soundBtn.gameObject, 0, 0).AddComponent<UISprite> ();
		mainui.bestScore = Child ("BestScore", root, 0, 200).AddComponent<UILabel> ();
	}

	static void Game ()
	{
		GameObject root = new GameObject ("UI Root");
		root.transform.localScale = new Vector3 (2f / 720, 2f / 720, 2f / 720);
		GameObject cam = Child ("Camera", root, 0, 0);
		cam.AddComponent<Camera> ();
		cam.AddComponent<CameraAdjust> ().cameraType = CameraAdjust.CameraType.Camera3D;
		cam.AddComponent<CameraMove> ();

		// The ground box is 20 high, so its top is at -340, the bird's start, and a downward Move
		// from there lands on it.
		Child ("Ground", root, 0, -350).AddComponent<Collider> ().size = new Vector3 (720, 20, 1);
		GameObject player = Child ("Bird", root, 0, -340);
		player.AddComponent<CharacterController> ();
		bird = player.AddComponent<PlayerBird> ();
		bird.jumpBtn = Child ("JumpButton", root, 0, -300).AddComponent<UIButton> ();

		RoadManager roads = new GameObject ("RoadManager").AddComponent<RoadManager> ();
		roads.playerBird = player;
		roads.roadItem = new GameObject[] { Platform (root, 160), Platform (root, 240) };

		GameObject viewCam = new GameObject ("ViewportCamera");
		viewCam.AddComponent<Camera> ();
		viewport = viewCam.AddComponent<UIViewport> ();
		// The corners follow the game camera. In world units they sit at (0.556, 0.833) and
		// (0.944, 0.444). At 1280x720 with orthographicSize 1, that gives screen fractions x 0.656
		// to 0.766 and y 0.722 to 0.917, the rect the viewport test expects.
		viewport.topLeft = Child ("TopLeft", cam, 200, 300).transform;
		viewport.bottomRight = Child ("BottomRight", cam, 340, 160).transform;
	}

	// A platform prefab: inactive, copied by RoadManager.
	static GameObject Platform (GameObject root, float width)
	{
		GameObject platform = Child ("Platform", root, 0, 0);
		platform.AddComponent<Collider> ().size = new Vector3 (width, 20, 1);
		platform.AddComponent<RoadItem> ();
		// Inactive, so Engine.Frame neither wakes nor updates it, and Alive skips it.
		platform.SetActive (false);
		return platform;
	}
}
