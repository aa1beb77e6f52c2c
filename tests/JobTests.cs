using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a job of the game, each scene built and driven as the start does.
public class JobTests
{
	StringWriter output = new StringWriter ();

	static JobTests ()
	{
		SceneManager.sceneLoaded += Game.Build;
	}

	void Load (string scene, bool keepPrefs = false)
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		Input.axes.Clear ();
		if (!keepPrefs) PlayerPrefs.DeleteAll ();
		Console.SetOut (output);
		SceneManager.LoadScene (scene);
		Engine.Frame (Game.FrameTime);
	}

	static void Frames (float seconds)
	{
		for (int i = 0; i < MathF.Round (seconds / Game.FrameTime); i++) Engine.Frame (Game.FrameTime);
	}

	static T Get<T> (string name) where T : Component => Game.Find (name).GetComponent<T> ();

	static bool Shown (string name) => Game.Find (name).activeSelf;

	static string Scene => SceneManager.GetActiveScene ().name;

	bool Printed (string line) => output.ToString ().Contains (line);

	static void Same (Vector3 expected, Vector3 actual) => Assert.True ((expected - actual).magnitude < 0.01f, $"{expected} != {actual}");

	// Moves a countdown's recorded start back, as if that much time had passed.
	static void Rewind (object clock, double seconds)
	{
		var start = clock.GetType ().GetField ("countDownStart", BindingFlags.Instance | BindingFlags.NonPublic);
		start.SetValue (clock, (ulong)start.GetValue (clock) - (ulong)TimeSpan.FromSeconds (seconds).Ticks);
	}

	[Fact]
	public void MenuLoadsScenesAndShowsComicAndCredits ()
	{
		Load ("Main Menu");
		Game.Run ("press NextComic");
		Game.Run ("press CreditOpen");
		Assert.True (Shown ("secondComic") && Shown ("creditPanel"));
		Game.Run ("press CreditClose");
		Assert.False (Shown ("creditPanel"));
		foreach (var (button, scene) in new[] { ("Comic1", "CutScene1"), ("Comic2", "CutScene2"), ("Comic3", "CutScene3"), ("Level1", "Lock1"), ("Level2", "Cylinder"), ("Level3", "terrain"), ("MainMenu", "Main Menu") }) {
			Game.Run ("press " + button);
			Assert.Equal (scene, Scene);
		}
	}

	[Fact]
	public void TrailerPlaysFullScreen ()
	{
		Load ("Main Menu");
		Game.Run ("press PlayTrailer");
		Assert.True (Printed ("movie JarugandiTrailer.mp4 full screen"));
	}

	[Fact]
	public void SoundTogglePausesAndResumes ()
	{
		Load ("Lock1");
		Game.Run ("press OnSoundDisable");
		Assert.True (AudioListener.pause && Shown ("disablemusic") && !Shown ("enablemusic"));
		Game.Run ("press OnSoundEnable");
		Assert.True (!AudioListener.pause && !Shown ("disablemusic") && Shown ("enablemusic"));
	}

	[Fact]
	public void LockPickByStick ()
	{
		Load ("Lock1");
		Game.Run ("axis Horizontal 1");
		Game.Run ("axis Vertical 1");
		Frames (1);
		Assert.InRange (Game.Find ("LockPick").transform.eulerAngles.z, 338, 341);
		Assert.InRange (Get<Transform> ("parent").eulerAngles.z, 354, 356);
		Game.Run ("enter LockPick Lock 2");
		Assert.False (Shown ("lock2"));
		Game.Run ("enter LockPick Lock 1");
		Assert.True (Shown ("lock2") && Get<AudioSource> ("lockSound").isPlaying && Printed ("vibrate"));
		Game.Run ("exit LockPick Lock 1");
		Assert.False (Shown ("lock2"));
		Game.Run ("enter LockPick2 Lock 2");
		Assert.True (Get<AudioSource> ("lockSound1").isPlaying);
		Frames (1.1f);
		Assert.Equal ("CutScene2", Scene);
	}

	[Fact]
	public void ThreeRingLock ()
	{
		Load ("Lock1");
		Game.Run ("press Hint");
		Game.Run ("press Rotate0PressDown");
		Frames (1);
		Game.Run ("press Rotate0PressUp");
		Assert.Equal (121.5f, Get<Transform> ("rotatePick0").eulerAngles.z, 1);
		Assert.Equal (122.5f, Get<Transform> ("rotatePick1").eulerAngles.z, 1);
		Assert.True (Shown ("locksPicked0") && !Shown ("locksPicked1"));
		Get<Transform> ("rotatePick2").eulerAngles = new Vector3 (0, 0, 122.5f);
		Engine.Frame (Game.FrameTime);
		Assert.True (Shown ("locksPicked1") && !Shown ("locksPicked0") && !Shown ("skipButton"));
		Get<Transform> ("rotatePick0").eulerAngles = new Vector3 (0, 0, 123.5f);
		Engine.Frame (Game.FrameTime);
		Engine.Frame (Game.FrameTime);
		Assert.True (Shown ("locksPicked2") && !Shown ("lockButton0") && !Shown ("timerOff") && Shown ("skipButton"));
		Assert.True (Get<AudioSource> ("lockSound").isPlaying && !Get<AudioSource> ("countDownSourceLockPick").isPlaying);
		Assert.True (Get<Animator> ("animator0").GetBool ("LockPicked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("skipValue"));
		Frames (5);
		Assert.Equal ("CutScene2", Scene);
	}

	[Fact]
	public void LockClockCountsDownToGameOver ()
	{
		Load ("Lock1");
		var clock = Get<LockPickCountDown> ("LockPickCountDown");
		Rewind (clock, 60);
		Engine.Frame (Game.FrameTime);
		Assert.False (Shown ("gameoverPanelLockPick"));
		Game.Run ("press Hint");
		Assert.True (!Shown ("hintPanelLockPick") && Get<AudioSource> ("countDownSourceLockPick").isPlaying);
		Rewind (clock, 30);
		Engine.Frame (Game.FrameTime);
		Assert.Equal ("00:30 ", Get<Text> ("countDownText").text);
		Rewind (clock, 30);
		Engine.Frame (Game.FrameTime);
		Assert.True (Shown ("gameoverPanelLockPick") && !Shown ("timerOff") && !Shown ("skipButton"));
		Assert.False (Get<AudioSource> ("countDownSourceLockPick").isPlaying);
		PlayerPrefs.SetInt ("skipValue1", 1);
		Engine.Frame (Game.FrameTime);
		Assert.True (Shown ("skipButton"));
	}

	[Fact]
	public void BombClockAlertsThenExplodes ()
	{
		Load ("Cylinder");
		var clock = Get<CountDown> ("CountDown");
		Rewind (clock, 10);
		Game.Run ("press StartCountDown");
		Assert.True (!Shown ("hideHint") && Get<AudioSource> ("countDownSource").isPlaying);
		Rewind (clock, 150);
		Engine.Frame (Game.FrameTime);
		Assert.Equal ("0:00:30 ", Get<Text> ("countDownText").text);
		Assert.True (Get<AudioSource> ("alertSource").isPlaying);
		Engine.Frame (Game.FrameTime);
		Assert.Equal (2, output.ToString ().Split ("alertSource plays").Length);
		Rewind (clock, 30);
		Engine.Frame (Game.FrameTime);
		Assert.True (Get<AudioSource> ("bombExplosionSource").isPlaying && !Get<AudioSource> ("countDownSource").isPlaying);
		Assert.True (Printed ("parts particles") && !Get<SphereCollider> ("spher").enabled && !Shown ("timerOff"));
		Frames (0.5f);
		Assert.True (Shown ("blackImage") && !Shown ("resetPanel"));
		Frames (2);
		Assert.True (Shown ("gameOverBackground") && Shown ("resetPanel") && !Get<AudioSource> ("bombExplosionSource").isPlaying);
		clock.Restart ();
		Engine.Frame (Game.FrameTime);
		Assert.True (Scene == "Cylinder" && Shown ("hideHint"));
		Game.Run ("press CutScene3");
		Assert.Equal ("CutScene3", Scene);
	}

	[Fact]
	public void DefuseSavesSkipAndLoadsNextScene ()
	{
		Load ("Cylinder");
		Game.Run ("enter Colliders hit");
		Assert.True (Get<AudioSource> ("bombExplosionSource").isPlaying);
		Load ("Cylinder");
		Assert.False (Shown ("skipButton"));
		Game.Run ("enter Colliders out");
		Assert.Equal (1, PlayerPrefs.GetInt ("skipValueBomb") & PlayerPrefs.GetInt ("skipValueBomb1"));
		Frames (0.55f);
		Assert.True (!Shown ("rightJoy") && !Shown ("leftJoy"));
		Frames (0.15f);
		Assert.Equal ("CutScene3", Scene);
		Load ("Cylinder", keepPrefs: true);
		Assert.True (Shown ("skipButton"));
	}

	[Fact]
	public void CylinderByButtons ()
	{
		Load ("Cylinder");
		Game.Run ("press RotateUp 1");
		Frames (0.5f);
		Game.Run ("press UpOff");
		Game.Run ("press RotateUp 2");
		Frames (0.2f);
		Game.Run ("press DownOff");
		Assert.Equal (9, Get<Transform> ("cylinder").eulerAngles.y, 2);
		Game.Run ("press Movement 1");
		Frames (0.2f);
		Game.Run ("press RightOff");
		Assert.Equal (-0.14f, Get<Transform> ("cylinderBig").position.y, 3);
		Game.Run ("press Movement 2");
		Game.Run ("press LeftOff");
		Assert.Equal (-0.12f, Get<Transform> ("cylinderBig").position.y, 3);
		Game.Run ("enter Rotation hit");
		Assert.True (Shown ("gameOver"));
		Get<Rotation> ("Rotation").Restart ();
		Engine.Frame (Game.FrameTime);
		Assert.False (Shown ("gameOver"));
	}

	[Fact]
	public void CylinderBySticks ()
	{
		Load ("Cylinder");
		Game.Run ("axis Horizontal 1");
		Game.Run ("axis Vertical 1");
		var inner = Get<Transform> ("cylinderInner").position.z;
		var outer = Get<Transform> ("cylinderOuter").eulerAngles.z;
		Frames (1);
		var moved = Get<Transform> ("cylinderInner").position.z - inner;
		Assert.InRange (moved, 0.45f, 0.55f);
		Assert.Equal (outer + moved * 150, Get<Transform> ("cylinderOuter").eulerAngles.z, 1);
		Load ("Lock1");
		Game.Run ("axis Horizontal -1");
		Assert.Equal (-1, Get<Rotate> ("Rotate").horizontalAxis);
	}

	[Fact]
	public void JoystickDragAndRelease ()
	{
		Load ("Cylinder");
		var joystick = Get<DragControl> ("DragControl");
		var knob = Get<Image> ("inImg").rectTransform;
		Game.Run ("drag 150 100");
		Same (new Vector3 (0.5f, 0, 0), joystick.InputDirection);
		Assert.Equal (200 / 6f, knob.anchoredPosition.x, 2);
		Game.Run ("drag 400 400");
		Same (new Vector3 (1, 0, 1).normalized, joystick.InputDirection);
		Game.Run ("release");
		Same (Vector3.zero, joystick.InputDirection);
		Assert.Equal (0, knob.anchoredPosition.x);
	}

	[Fact]
	public void BillboardFacesTheCameraWay ()
	{
		Load ("Cylinder");
		var camera = Get<Transform> ("m_Camera");
		camera.Rotate (10, 40, 5);
		Engine.Frame (Game.FrameTime);
		var board = Game.Find ("bill").transform;
		Same (camera.forward, board.forward);
		Same (camera.rotation * Vector3.up, board.rotation * Vector3.up);
	}

	[Fact]
	public void CarFinishLineAndCapture ()
	{
		Load ("terrain");
		Game.Run ("press Play");
		Game.Run ("enter Car Increase Volume");
		Assert.Equal (1, Get<AudioSource> ("themeMusic").volume);
		Assert.False (Shown ("skipButton"));
		Game.Run ("enter Car End Line");
		Assert.Equal (1, PlayerPrefs.GetInt ("skipValueCar"));
		Frames (1.1f);
		Assert.True (Get<Rigidbody> ("Car").isKinematic && Get<Rigidbody> ("AICar").isKinematic && Shown ("skipButton"));
		Frames (2);
		Assert.True (AudioListener.pause && Shown ("cutScene4"));
		Frames (5);
		Assert.Equal ("Main Menu", Scene);

		Load ("terrain");
		Game.Run ("press Play");
		Game.Run ("enter Car AI Hit");
		Assert.True (Get<AudioSource> ("crashPlay").isPlaying && Shown ("textCaptured") && Get<Rigidbody> ("AICar").isKinematic);
		Assert.True (Get<Animator> ("anim").GetBool ("Game Over"));
		Frames (4.1f);
		Assert.True (!Shown ("textCaptured") && Shown ("tryAgain") && !Shown ("skipButton1"));
		Assert.False (Get<AudioSource> ("themeMusic").isPlaying);
	}

	[Fact]
	public void CheckpointsCountAndCaptureEndsGame ()
	{
		Load ("terrain");
		Game.Run ("press Play");
		Game.Run ("enter Car Checkpoint");
		Game.Run ("enter Car Checkpoint");
		var checkpoints = Get<CarCheckpoint> ("Car");
		Assert.Equal (2, checkpoints.GetType ().GetField ("checkpointCount", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (checkpoints));
		Game.Run ("enter Car AI Hit");
		Assert.True (Get<Rigidbody> ("Car").isKinematic && !Shown ("tryAgain"));
		Frames (2.1f);
		Assert.True (Shown ("tryAgain") && AudioListener.pause);
	}

	[Fact]
	public void CarHintHoldsTimeUntilPlay ()
	{
		Load ("terrain");
		Assert.Equal (0, Time.timeScale);
		Game.Run ("press Play");
		Assert.True (!Shown ("hintCar") && Time.timeScale == 1);
	}

	[Fact]
	public void SteeringAndDriving ()
	{
		Load ("terrain");
		Game.Run ("press Play");
		Game.Run ("press OnRightDown");
		Frames (1);
		var steering = CarInput.instance.Steering ();
		Assert.InRange (steering, 0.9f, 1);
		Assert.Equal (steering * 30, Get<WheelCollider> ("wheelfrontleft").steerAngle, 3);
		Assert.Equal (steering * 30, Get<WheelCollider> ("wheelfrontright").steerAngle, 3);
		Assert.True (Get<WheelCollider> ("wheelbackleft").motorTorque == 500 && Get<WheelCollider> ("wheelbackright").motorTorque == 500);
		Game.Run ("press OnLeftDown");
		Frames (0.5f);
		Assert.Equal (steering, CarInput.instance.Steering ());
		Game.Run ("press OnLeftUp");
		Game.Run ("press OnRightUp");
		Frames (1);
		Assert.InRange (CarInput.instance.Steering (), -0.01f, 0.01f);
		new GameObject ("CarInput", typeof (CarInput));
		Game.Run ("axis Horizontal -0.5");
		Assert.Equal (-15, Get<WheelCollider> ("wheelfrontleft").steerAngle);
	}

	[Fact]
	public void CarResetTurnsBack ()
	{
		Load ("terrain");
		Game.Run ("press Play");
		Frames (1.1f);
		var start = Get<Transform> ("Car").rotation;
		Game.Run ("turn Car 0 0 40");
		Assert.Equal (40, Get<Transform> ("Car").eulerAngles.z, 2);
		Game.Run ("key r");
		Same (start * Vector3.up, Get<Transform> ("Car").rotation * Vector3.up);
	}

	[Fact]
	public void AiCarDrivesAhead ()
	{
		Load ("terrain");
		Game.Run ("turn AICar 0 90 0");
		Same (new Vector3 (1, 0, 0), Get<Rigidbody> ("AICar").velocity);
		Game.Run ("turn Nothing 0 90 0");
		Assert.True (Printed ("no such object"));
	}

	[Fact]
	public void ChaseCameraFollowsHeadingOnly ()
	{
		Load ("terrain");
		Game.Run ("turn Car 10 30 20");
		var camera = Get<Transform> ("Cameraa");
		Assert.Equal (Get<Transform> ("Car").eulerAngles.y, camera.eulerAngles.y, 2);
		Same (Vector3.up, camera.rotation * Vector3.up);
	}

	[Fact]
	public void TrafficComesOutOneByOne ()
	{
		Load ("terrain");
		Game.Run ("enter TrafficSpawn collider");
		Assert.True (Shown ("civilianAi0") && !Shown ("civilianAi1"));
		Game.Run ("enter TrafficSpawn Checkpoint");
		Assert.False (Shown ("civilianAi1"));
		Game.Run ("enter TrafficSpawn collider");
		Assert.True (Shown ("civilianAi1") && !Shown ("civilianAi2"));
	}

	[Fact]
	public void FacebookLoginAndShare ()
	{
		Load ("terrain");
		Assert.True (FB.IsInitialized);
		Environment.SetEnvironmentVariable ("FB_USER_ID", null);
		Game.Run ("press LogIn");
		Assert.True (Printed ("Cancelled Login"));
		Environment.SetEnvironmentVariable ("FB_USER_ID", "1234");
		Game.Run ("press LogIn");
		Environment.SetEnvironmentVariable ("FB_USER_ID", null);
		Assert.Equal ("1234", Get<Text> ("userIdText").text);
		Game.Run ("press Share");
		Assert.True (Printed ("share http://studio.example/game/share/") && Printed ("Share succeded"));
	}
}
