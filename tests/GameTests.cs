// One test a job, through the start's own scenes and commands; the game keeps static state, so
// nothing runs in parallel.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor resets every static that an earlier
/// test may have changed, such as cameraUIMode, which the FullZoom test sets.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Everything the game writes to the console lands here, so tests search it for the [audio],
	/// [android] and log lines.
	/// </summary>
	StringWriter output = new StringWriter ();

	public GameTests ()
	{
		Console.SetOut (output);
		// A fresh temp file for each test, so saved scores and settings never carry over from one
		// test to the next.
		PlayerPrefs.file = Path.GetTempFileName ();
		Screen.width = 1280;
		Screen.height = 720;
		CameraAdjust.cameraUIMode = CameraAdjust.CameraAdaptMode.BlackEdge;
		DataManager.voiceNum = 0;
		Application.isQuitting = false;
		Input.acceleration = Vector3.zero;
		Program.Register ();
		// No frame is played here, so each test's first command is what runs the menu's Start.
		Application.LoadLevel (0);
	}

	static string Run (params string[] commands)
	{
		string state = null;
		foreach (string command in commands)
			state = Program.Command (command);
		return state;
	}

	[Fact]
	public void SoundTapFlipsTheIconSavesItAndCallsTheAdEveryThirdTap ()
	{
		Assert.StartsWith ("sound icon SoundOff", Run ("sound"));
		DataManager.soundVoice = 1;
		Application.LoadLevel (0);
		Assert.StartsWith ("sound icon SoundOff", Run ("frames 1"));
		Run ("sound");
		Assert.DoesNotContain ("[android]", output.ToString ());
		// This is the third tap since the constructor set voiceNum to 0. The second tap must leave
		// no [android] line.
		Run ("sound");
		Assert.Contains ("[android] com.unity3d.player.UnityPlayer.currentActivity.ShowCha(ss)", output.ToString ());
	}

	[Fact]
	public void MusicVolumeFollowsTheToggle ()
	{
		Assert.EndsWith ("music volume 0.5", Run ("frames 1"));
		Assert.EndsWith ("music volume 0", Run ("sound"));
	}

	[Fact]
	public void MenuShowsTheSavedBestWhichOnlyAHigherScoreReplaces ()
	{
		DataManager.SetBestScore (500);
		DataManager.SetBestScore (400);
		Application.LoadLevel (0);
		Assert.Contains ("best score 500", Run ("frames 1"));
	}

	[Fact]
	public void BeginClicksAtTheCurrentVolumeAndLoadsTheGameKeepingOneMusicObject ()
	{
		Run ("sound", "begin");
		// The earlier tap muted the music, so the click plays at 0, and it must be the last line
		// written.
		Assert.EndsWith ("[audio] click at 0" + Environment.NewLine, output.ToString ());
		Assert.Equal (1, Application.loadedLevel);
		// LoadLevel drops every object that DontDestroyOnLoad did not mark, so finding this one
		// here means it was kept.
		Assert.Contains (MusicControl.instance.gameObject, GameObject.all);
		Application.LoadLevel (0);
		Run ("frames 1");
		Assert.Single (Program.Alive<MusicControl> ());
	}

	[Fact]
	public void BackKeyOnTheMenuQuits ()
	{
		Run ("back");
		Assert.True (Application.isQuitting);
	}

	[Fact]
	public void JumpFromTheGroundRisesThroughPlatformsAndAPressInTheAirIsDropped ()
	{
		Assert.Contains ("grounded True", Run ("begin", "frames 2"));
		Run ("jump", "frames 1");
		Assert.Contains ("[audio] release at 1", output.ToString ());
		Assert.True (PlayerBird.isUp);
		Assert.True (Program.bird.transform.localPosition.y > -340);
		RoadItem[] roads = Program.Alive<RoadItem> ();
		Assert.All (roads.Take (roads.Length - 1), road => Assert.True (road.collider.isTrigger));
		Run ("jump");
		Assert.False (Program.bird.isjump);
	}

	[Fact]
	public void PlatformsSpawnUpTo1500AboveTheBirdInTheirHeightBands ()
	{
		Run ("begin", "frames 20");
		float[] heights = Program.Alive<RoadItem> ().Select (road => road.transform.localPosition.y).ToArray ();
		Assert.Equal (-300, heights.Min ());
		Assert.InRange (heights.Max (), 760, 1160);
		Program.bird.transform.localPosition = new Vector3 (0, 17000, 0);
		Run ("frames 100");
		foreach (RoadItem road in Program.Alive<RoadItem> ()) {
			float y = road.transform.localPosition.y;
			// Platforms between 6000 and 12000 must sit on multiples of 240 across, and only those
			// between 12000 and 18000 may be named sss.
			if (y >= 6000 && y < 12000)
				Assert.Equal (0, road.transform.localPosition.x % 240);
			Assert.Equal (y >= 12000 && y < 18000, road.gameObject.name == "sss");
		}
	}

	[Fact]
	public void MovingPlatformsTurnAtTheEdgesAndPlatformsFarBelowTheCameraGo ()
	{
		Run ("begin", "frames 3");
		RoadItem[] roads = Program.Alive<RoadItem> ();
		roads[0].isMove = roads[1].isMove = true;
		// These positions are just past 240 and -241 on either side. After one frame each must
		// have turned, and the first must be back near 235.
		roads[0].transform.localPosition = new Vector3 (241, 0, 0);
		roads[1].transform.localPosition = new Vector3 (-241, 0, 0);
		roads[2].transform.localPosition = new Vector3 (0, -701, 0);
		Run ("frames 1");
		Assert.Equal (new[] { -1, 1 }, new[] { roads[0].dir, roads[1].dir });
		Assert.InRange (roads[0].transform.localPosition.x, 234, 236);
		Assert.DoesNotContain (roads[2].gameObject, GameObject.all);
	}

	[Fact]
	public void CameraClimbsWithTheBirdAndAFallPastItEndsTheGame ()
	{
		Run ("begin", "jump", "tilt 3", "frames 300");
		Assert.InRange (Program.bird.transform.localPosition.y - CameraMove.cameraY, 0, 50);
		Run ("frames 300");
		float top = CameraMove.cameraY;
		Assert.True (Program.bird.transform.localPosition.y < top);
		Run ("frames 300");
		Assert.True (CameraMove.isGameover);
		// CameraMove.Update returns early once isGameover is set, so cameraY stays at the height
		// where the game ended. That height, cut to an int, is the best score saved.
		Assert.Equal (top, CameraMove.cameraY);
		Assert.Contains ("[audio] gameover at 1", output.ToString ());
		Assert.Equal ((int)top, DataManager.GetBestScore ());
		Vector3 stopped = Program.bird.transform.localPosition;
		// Game over comes once the camera is more than 360 above the bird, so the bird must have
		// stopped between 360 and 380 below it.
		Assert.InRange (top - stopped.y, 360, 380);
		Run ("frames 10");
		Assert.Equal (stopped, Program.bird.transform.localPosition);
	}

	/// <summary>
	/// Each expected rect keeps 16:9. At 1080 wide, a screen 1920 high needs about 607, and (1920 -
	/// 607) / 2 puts it near 656. At 1080 high the width is 1920, centred at (2400 - 1920) / 2 =
	/// 240. A 16:9 screen gets no edge.
	/// </summary>
	[Theory]
	[InlineData (1080, 1920, "(x:0.00, y:656.00, width:1080.00, height:607.00)")]
	[InlineData (2400, 1080, "(x:240.00, y:0.00, width:1920.00, height:1080.00)")]
	[InlineData (1920, 1080, "(x:0.00, y:0.00, width:1920.00, height:1080.00)")]
	public void CameraAdjustAddsBlackEdgesOnlyWhereTheAspectDiffers (int width, int height, string rect)
	{
		Screen.width = width;
		Screen.height = height;
		Application.LoadLevel (0);
		Run ("frames 1", "log");
		Assert.Contains ("pixelRect=" + rect, output.ToString ());
	}

	[Fact]
	public void FullZoomSetsTheAspectAndACameralessLogSaysSo ()
	{
		CameraAdjust.cameraUIMode = CameraAdjust.CameraAdaptMode.FullZoom;
		Screen.width = 1080;
		Screen.height = 1920;
		Application.LoadLevel (0);
		new GameObject ("NoCamera").AddComponent<CameraAdjust> ();
		Run ("frames 1", "log");
		// 1.7777778 is 1280/720, the 16:9 aspect. The camera-less CameraAdjust must log that it
		// found no camera.
		Assert.Contains ("aspect=1.7777778", output.ToString ());
		Assert.Contains ("Can't find camera component.", output.ToString ());
	}

	[Fact]
	public void ViewportFollowsItsCornersAndSwitchesOffWithTheTopLeftCorner ()
	{
		Assert.EndsWith ("viewport (x:0.66, y:0.72, width:0.11, height:0.19)", Run ("begin"));
		Camera cam = Program.viewport.camera;
		// The viewport camera's orthographicSize must equal its rect height to four decimals.
		Assert.Equal (cam.rect.height, cam.orthographicSize, 4);
		Program.viewport.topLeft.gameObject.SetActive (false);
		Run ("frames 1");
		Assert.False (cam.enabled);
	}
}
