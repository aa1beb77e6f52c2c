using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

// The engine's part: builds each scene that SceneManager loads, runs the frames and takes typed commands.
public static class Game
{
	public const float FrameTime = 1 / 30f;

	static Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]> {
		["Lock1"] = new[] { typeof (LockPick), typeof (LockPick2), typeof (LockPickRotate), typeof (LockPickCountDown), typeof (SoundManager), typeof (Rotate) },
		["Cylinder"] = new[] { typeof (CountDown), typeof (Colliders), typeof (Rotation), typeof (RightLeftMovement), typeof (UpDownRotation), typeof (DragControl), typeof (bill) },
		["terrain"] = new[] { typeof (CarInputUI), typeof (Carhint), typeof (Cameraa), typeof (TrafficSpawn), typeof (FacebookManager) },
	};

	// Fields joined to the object of another name.
	static Dictionary<string, string> joins = new Dictionary<string, string> {
		["car"] = "Car", ["carRigidbody"] = "Car", ["aiCar"] = "AICar", ["aiRigidbody"] = "AICar", ["carRigid"] = "AICar",
	};

	// Panels that appear later.
	static string[] hidden = { "secondComic", "creditPanel", "lock2", "cutScene", "locksPicked1", "locksPicked2", "skipButton", "skipButton1",
		"gameoverPanelLockPick", "resetPanel", "successPanel", "gameOverBackground", "blackImage", "gameOver", "cutScene4", "tryAgain", "textCaptured", "disablemusic" };

	public static void Main ()
	{
		SceneManager.sceneLoaded += Build;
		SceneManager.LoadScene ("Main Menu");
		Engine.Frame (FrameTime);
		string line;
		while ((line = Console.ReadLine ()) != null) Run (line);
	}

	public static void Build (Scene scene, LoadSceneMode mode)
	{
		new GameObject ("UIscript", typeof (UIscript));
		foreach (var type in scenes.GetValueOrDefault (scene.name, Type.EmptyTypes)) new GameObject (type.Name, type);
		if (scene.name == "terrain") {
			new GameObject ("Car", typeof (Controller), typeof (CarFinish), typeof (CarCheckpoint), typeof (CarReset), typeof (Rigidbody)).transform.eulerAngles = new Vector3 (0, 45, 0);
			new GameObject ("AICar", typeof (car), typeof (Rigidbody));
		}
		foreach (var component in Engine.objects.ToArray ().SelectMany (o => o.GetComponents<MonoBehaviour> ()))
			foreach (var field in component.GetType ().GetFields ())
				if (field.GetValue (component) == null) field.SetValue (component, Placeholder (field));
		Turn ("rotatePick0", 90.5f);
		Turn ("rotatePick1", 60.5f);
		Turn ("rotatePick2", 30.5f);
		Find ("m_Camera")?.transform.Rotate (20, 30, 0);
		var music = Find ("themeMusic")?.GetComponent<AudioSource> ();
		if (music != null) {
			music.volume = 0.5f;
			music.Play ();
		}
		var controller = Find ("Car")?.GetComponent<Controller> ();
		if (controller != null) {
			controller.MotorForce = 500;
			controller.SteerForce = 30;
		}
		// The joystick's background sits at the screen's corner, its pivot there.
		var joystick = Find ("bgImg")?.GetComponent<UnityEngine.UI.Image> ().rectTransform;
		if (joystick != null) joystick.sizeDelta = new Vector2 (200, 200);
	}

	static object Placeholder (FieldInfo field)
	{
		var type = field.FieldType;
		if (type == typeof (GameObject[]))
			return Enumerable.Range (0, 3).Select (i => Hide (new GameObject (field.Name + i))).ToArray ();
		if (type != typeof (GameObject) && !type.IsSubclassOf (typeof (Component))) return null;
		var name = type.IsSubclassOf (typeof (MonoBehaviour)) ? type.Name : joins.GetValueOrDefault (field.Name, field.Name);
		var go = Find (name) ?? new GameObject (name);
		if (hidden.Contains (name)) Hide (go);
		if (type == typeof (GameObject)) return go;
		return go.GetComponent (type) ?? go.AddComponent (type);
	}

	static GameObject Hide (GameObject go)
	{
		go.SetActive (false);
		return go;
	}

	static void Turn (string name, float angle)
	{
		Find (name)?.transform.Rotate (0, 0, angle);
	}

	public static GameObject Find (string name) => Engine.objects.Find (o => o.name == name);

	// One typed command, as the table in the README says.
	public static void Run (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		var rest = string.Join (' ', words.Skip (2));
		if (words[0] is "enter" or "exit" or "turn" or "show" && Find (words[1]) == null) {
			Console.WriteLine ("no such object");
			return;
		}
		switch (words[0]) {
		case "press":
			Press (words[1], words.Length > 2 ? int.Parse (words[2]) : 0);
			break;
		case "axis":
			Input.axes[words[1]] = float.Parse (words[2]);
			break;
		case "key":
			Input.keyDown = words[1];
			break;
		case "drag":
			Engine.objects.SelectMany (o => o.GetComponents<IDragHandler> ()).First ().OnDrag (new PointerEventData { position = new Vector2 (float.Parse (words[1]), float.Parse (words[2])) });
			break;
		case "release":
			Engine.objects.SelectMany (o => o.GetComponents<IPointerUpHandler> ()).First ().OnPointerUp (new PointerEventData ());
			break;
		case "enter":
		case "exit":
			Find (words[1]).SendMessage (words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", new GameObject (rest) { tag = rest }.AddComponent<Collider> ());
			break;
		case "turn":
			Find (words[1]).transform.Rotate (float.Parse (words[2]), float.Parse (words[3]), float.Parse (words[4]));
			break;
		case "wait":
			Wait (float.Parse (words[1]));
			return;
		case "show":
			Show (Find (words[1]));
			return;
		default:
			Console.WriteLine ("commands: press METHOD [N], axis NAME VALUE, key K, drag X Y, release, enter OBJECT TAG, exit OBJECT TAG, turn OBJECT X Y Z, wait SECONDS, show OBJECT");
			return;
		}
		Engine.Frame (FrameTime);
	}

	static void Press (string method, int value)
	{
		foreach (var component in Engine.objects.SelectMany (o => o.GetComponents<MonoBehaviour> ())) {
			var m = component.GetType ().GetMethod (method);
			if (m == null) continue;
			var type = m.GetParameters ().FirstOrDefault ()?.ParameterType;
			m.Invoke (component, type == null ? null : new object[] { type == typeof (int) ? value : new PointerEventData () });
			return;
		}
		Console.WriteLine ("nothing here has " + method);
	}

	// Frames paced in real time, so that the clocks that read the system time move too.
	static void Wait (float seconds)
	{
		var clock = Stopwatch.StartNew ();
		for (int i = 1; i <= MathF.Round (seconds / FrameTime); i++) {
			Engine.Frame (FrameTime);
			var ahead = i * FrameTime * 1000 - clock.ElapsedMilliseconds;
			if (ahead > 0) Thread.Sleep ((int)ahead);
		}
	}

	static void Show (GameObject go)
	{
		Console.WriteLine (go.name + (go.activeSelf ? ": shown" : ": hidden"));
		foreach (var component in go.GetComponents<Component> ())
			foreach (var member in component.GetType ().GetMembers (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
				var value = (member as FieldInfo)?.GetValue (component) ?? (member as PropertyInfo)?.GetValue (component);
				if (value is float or int or bool or string or Vector2 or Vector3)
					Console.WriteLine ($"  {member.Name} = {value}");
				else if (value is IDictionary flags)
					foreach (DictionaryEntry flag in flags) Console.WriteLine ($"  {flag.Key} = {flag.Value}");
			}
	}
}
