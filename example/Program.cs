// Plays the Unity engine's part for the game: builds a level's scene in code, as its saved scene would hold it,
// runs its frames and prints what the player would see.
// Usage: dotnet run --project example -- LEVEL SECONDS
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the example level in code, then steps it in fixed frames and prints only what changed on
/// screen.
/// </summary>
public static class Program
{
	/// <summary>
	/// One simulated frame in seconds; the tests step the same 0.02 s.
	/// </summary>
	const float FrameTime = 0.02f;
	/// <summary>
	/// Filled at the start of BuildScene and read by the builders it calls, so Track, Stop,
	/// SpeedBoard and Parking must not run before that.
	/// </summary>
	static Material[] signals, lightsOn, lightsOff, speeds;

	public static void Main(string[] args)
	{
		// The level number goes into PlayerPrefs before the scene is built and run, as the tests
		// also do.
		PlayerPrefs.SetInt("CurrentLevel", int.Parse(args[0]));
		// SECONDS 30 gives 30 / 0.02 = 1500 frames; Math.Round keeps a quotient such as 1499.9999
		// from losing a frame.
		int frames = (int)Math.Round(float.Parse(args[1]) / FrameTime);
		CarGameplay game = BuildScene();
		// Both lookups take the first match among active objects; the clock's Text sits on the
		// same object as the timer.
		UIHandler ui = (UIHandler)Object.FindObjectOfType(typeof(UIHandler));
		Text clock = ((timer)Object.FindObjectOfType(typeof(timer))).GetComponent<Text>();
		// Last message and clock text printed; starting at null, the first non-null value always
		// prints.
		string shown = null, time = null;
		for (int f = 1; f <= frames; f++)
		{
			// GameStart is read before the frame, so the frame that clears it shows as a change
			// from true to false.
			bool running = CarGameplay.GameStart;
			Engine.Frame(FrameTime);
			// Frame 75 gives "  1.50s  ": the time to two decimals, padded to six characters.
			string at = (f * FrameTime).ToString("F2").PadLeft(6) + "s  ";
			// Printed once, after the first frame has run, so it shows the scene as that frame
			// left it.
			if (f == 1)
				PrintLevel(game);
			// An inactive message object counts as no message and resets shown, so the same text
			// shown again later prints again.
			string message = ui.msgText.gameObject.activeSelf ? ui.msgText.text : null;
			if (message != null && message != shown)
				Console.WriteLine(at + "message: " + message);
			shown = message;
			// The assignment records the printed text, so each distinct clock text prints once,
			// when it first appears.
			if (clock.text != time)
				Console.WriteLine(at + "timer:" + (time = clock.text));
			// True only on the frame where GameStart falls; later frames find it already false.
			if (running && !CarGameplay.GameStart)
				Console.WriteLine(at + "level " + game.currentlevel + " over: time is up");
		}
	}

	static void PrintLevel(CarGameplay game)
	{
		// BuildScene makes levelSuffle 0 to 19, so level 3 prints track row 2.
		Console.WriteLine("level " + game.currentlevel + ", track row " + game.GetComponent<LoadTrain>().levelSuffle[game.currentlevel - 1] + ":");
		// Only pieces in active hierarchies are found.
		foreach (Stoper s in Object.FindObjectsOfType(typeof(Stoper)))
			Console.WriteLine("  piece " + s.name + " at " + s.transform.position + ": stop " + s.stoper + ", crossing " + s.RoadCrossing
				+ ", speed limit " + (s.speedLimit ? s.TrainSpeedLimit : "none") + ", drive " + s.trainDrive + ", dual curve " + s.dualCurve);
		Transform train = game.MainPlayer.transform;
		// Heading is the world Y angle, rounded to whole degrees.
		Console.WriteLine("  train " + train.name + " at " + train.position + ", heading " + train.eulerAngles.y.ToString("F0"));
		foreach (GameObject parking in game.parkingArea)
			Console.WriteLine("  station parking at " + parking.transform.position + ", heading " + parking.transform.eulerAngles.y.ToString("F0"));
		// Each PathFollow sits on the enemy's Engine child, so parent.parent is the Path_ object
		// the enemy sits under, the name the tests read too.
		foreach (PathFollow enemy in Object.FindObjectsOfType(typeof(PathFollow)))
			Console.WriteLine("  enemy train on " + enemy.transform.parent.parent.name + " at " + enemy.transform.position);
	}

	// The level's scene: the level object, its track anchors and templates, the train, parking and enemy templates, and the UI.
	public static CarGameplay BuildScene()
	{
		// Order matters: the tests expect speed_other last, the poster a limit of 70 gets, having
		// none of its own.
		signals = Materials("signal_0", "signal_1", "signal_2", "signal_3", "signal_4");
		lightsOn = Materials("red_on", "yellow_on", "green_on");
		lightsOff = Materials("red_off", "yellow_off", "green_off");
		speeds = Materials("speed_10", "speed_30", "speed_40", "speed_50", "speed_60", "speed_80", "speed_100", "speed_120", "speed_other");

		GameObject level = new GameObject("Level");
		CarGameplay game = level.AddComponent<CarGameplay>();
		loadGameBg bg = level.AddComponent<loadGameBg>();
		LoadTrain loadTrain = level.AddComponent<LoadTrain>();
		level.AddComponent<TrackChanger>();

		// Anchor counts for rows a to e; row d's anchors are named DS_ rather than d_, matching
		// the tests' mapping of d codes.
		int[] places = { 27, 27, 12, 23, 33 };
		bg.trackpathNumber = new GameObject[5];
		for (int n = 0; n < 5; n++)
		{
			bg.trackpathNumber[n] = new GameObject("abcde"[n].ToString());
			for (int i = 0; i < places[n]; i++)
			{
				// Row 0, anchor 5 is named a_5; row 3, anchor 5 is named DS_5.
				Transform place = Part((n == 3 ? "DS" : "abcde"[n].ToString()) + "_" + i, bg.trackpathNumber[n]).transform;
				// Rows lie 20 apart on x and anchors 30 apart on z.
				place.localPosition = new Vector3(n * 20, 0, i * 30);
				// Odd anchors are mirrored with x scale -1, yet the tests expect the placed pieces
				// at x scale 1.
				place.localScale = new Vector3(i % 2 == 0 ? 1 : -1, 1, 1);
			}
		}
		// Two templates per row letter, named after it with 0 and 1.
		bg.a = Tracks("a");
		bg.b = Tracks("b");
		bg.c = Tracks("c");
		bg.d = Tracks("d");
		bg.e = Tracks("e");

		// An identity order, so level n uses track row n - 1.
		loadTrain.levelSuffle = Enumerable.Range(0, 20).ToArray();
		loadTrain.vehiclePostion = new GameObject("VehiclePositions");
		// 17 places 25 apart on x, all turned to 90 degrees; on level 3 the tests find the train
		// at place 2 and the parking at place 3.
		for (int i = 0; i < 17; i++)
		{
			Transform place = Lit("Place_" + i, loadTrain.vehiclePostion).transform;
			place.localPosition = new Vector3(i * 25, 0, 5);
			place.eulerAngles = new Vector3(0, 90, 0);
		}
		loadTrain.Train = new[] { Train() };
		loadTrain.ParkingArea = new[] { Parking() };
		loadTrain.enemy = new[] { Enemy() };
		loadTrain.enemyPath = new GameObject("EnemyPaths");
		// 22 paths 25 apart on x at z -60; each path's children are Waypoints, then Trigger, an
		// order the tests read through GetChild(0) and GetChild(1).
		for (int i = 0; i < 22; i++)
		{
			GameObject path = Part("Path_" + i, loadTrain.enemyPath);
			GameObject waypoints = Part("Waypoints", path);
			for (int w = 0; w < 4; w++)
				Lit("Waypoint_" + w, waypoints).transform.localPosition = new Vector3(w % 2 * 10, 0, w / 2 * 40);
			// Tagged enemyTrain; the tests enter this trigger to set the enemy moving.
			Part("Trigger", path, "enemyTrain").AddComponent<BoxCollider>();
			// Moved last; the children keep their local positions, so they move with it.
			path.transform.localPosition = new Vector3(i * 25, 0, -60);
		}

		GameObject canvas = new GameObject("Canvas");
		UIHandler ui = Part("UI", canvas).AddComponent<UIHandler>();
		// The message starts inactive, which the print loop reads as nothing shown.
		ui.msgText = Part("Message", ui.gameObject, "Untagged", false).AddComponent<Text>();
		GameObject clock = Part("Timer", canvas);
		clock.AddComponent<Text>();
		// A 60 second countdown: the tests see " 29" after 30 s and time up after 60.
		clock.AddComponent<timer>()._timer = 60;
		game.speedLimitText = Part("SpeedLimit", canvas).AddComponent<Text>();
		Tutorial tutorial = Part("Tutorial", canvas).AddComponent<Tutorial>();
		// Four pointers, all inactive at first.
		tutorial.pointer = Enumerable.Range(0, 4).Select(i => Part("Pointer_" + i, tutorial.gameObject, "Untagged", false)).ToArray();
		tutorial.msg_bar = Part("MessageBar", tutorial.gameObject, "Untagged", false);
		tutorial.msg = Part("Text", tutorial.msg_bar).AddComponent<Text>();
		tutorial.bttn = Part("Next", tutorial.gameObject);
		// Button order is Camera, Horn, Left, Right; the tutorial test expects index 0 unlocked
		// first.
		tutorial.buttns = new[] { "Camera", "Horn", "Left", "Right" }.Select(n => Part(n, canvas).AddComponent<Button>()).ToArray();
		tutorial.slider = Part("Speed", canvas).AddComponent<Slider>();
		return game;
	}

	static GameObject[] Tracks(string letter)
	{
		return new[] { Track(letter + "0"), Track(letter + "1") };
	}

	// A track template: its two curves, stops, speed boards, crossing, dual-track trigger and signal lights.
	static GameObject Track(string name)
	{
		// A root object tagged Track; later lookups and the tests depend on the order in which its
		// children are added.
		GameObject track = Part(name, null, "Track");
		Stoper stoper = track.AddComponent<Stoper>();
		stoper.lCurve = Curve("LCurve", track, "Left_track");
		stoper.rCurve = Curve("RCurve", track, "Right_track");
		// DualTrack switches these two curves' colliders when the track is changed.
		track.AddComponent<DualTrack>().collider = new[] { stoper.lCurve, stoper.rCurve };
		stoper.LStop = Stop("LStop", track);
		stoper.RStop = Stop("RStop", track);
		stoper.speedLimiter = SpeedBoard("SpeedBoard", track);
		stoper.speedLimiter1 = SpeedBoard("SpeedBoard1", track);
		// Crossing, stops, speed boards and the DT trigger start inactive; the tests show the
		// level turning on those a piece's code asks for.
		stoper.crossing = Part("Crossing", track, "Untagged", false);
		GameObject hornZone = Part("HornZone", stoper.crossing);
		Part("HornMsg", hornZone, "HornMsg").AddComponent<BoxCollider>();
		Part("Horn", hornZone, "horn").AddComponent<BoxCollider>();
		GameObject dualTrack = Part("DT", track, "DT", false);
		dualTrack.AddComponent<BoxCollider>();
		// Set writes Stoper's non-public fields by reflection.
		Set(stoper, "DTrigger", dualTrack);
		// Child 0 of a speed board is its Speed trigger, because SpeedBoard creates it before the
		// Poster.
		Set(stoper, "speedTrackChange", stoper.speedLimiter.transform.GetChild(0).GetComponent<SpeedTrackChange>());
		Set(stoper, "mat", signals);
		Set(stoper, "lightObj", Enumerable.Range(0, 6).Select(i => Lit("Signal_" + i, track)).ToArray());
		return Engine.Prefab(track);
	}

	static GameObject Curve(string name, GameObject track, string railTag)
	{
		// Child 0 of a curve is its Rail, tagged for its side; the tests send a collision with the
		// right curve's rail.
		GameObject curve = Part(name, track, "Curve");
		curve.AddComponent<MeshCollider>();
		Part("Rail", curve, railTag);
		return curve;
	}

	static GameObject Stop(string name, GameObject track)
	{
		// Children are Lights, then Barrier, so a stop's child 1 holds the Barrier_.
		GameObject stop = Part(name, track, "Untagged", false);
		GameObject lights = Part("Lights", stop);
		Barrier_ barrier = Part("Barrier", stop).AddComponent<Barrier_>();
		barrier.lights = Enumerable.Range(0, 6).Select(i => Lit("Light_" + i, lights)).ToArray();
		barrier.materialsOn = lightsOn;
		barrier.materialsOff = lightsOff;
		return stop;
	}

	static GameObject SpeedBoard(string name, GameObject track)
	{
		GameObject board = Part(name, track, "Untagged", false);
		// The trigger's name later carries the limit, and the Poster, child 1, shows its material.
		GameObject trigger = Part("Speed", board, "speedLevel");
		trigger.AddComponent<BoxCollider>();
		SpeedTrackChange change = trigger.AddComponent<SpeedTrackChange>();
		Set(change, "speedMaterial", speeds);
		Set(change, "poster", Lit("Poster", board));
		return board;
	}

	static GameObject Train()
	{
		GameObject train = Part("Train", null);
		train.AddComponent<coindeduct>();
		train.AddComponent<removeTag>();
		train.AddComponent<Rigidbody>();
		train.AddComponent<BoxCollider>();
		// The wheel is the train's only child, read by the wheel test as GetChild(0).
		Part("Wheel", train).AddComponent<WheelRotation>();
		return Engine.Prefab(train);
	}

	static GameObject Parking()
	{
		GameObject parking = Part("ParkingArea", null);
		// The stopper is the parking's child 0, with two lights that the tests see blink in turn.
		ParkingStoper stopper = Part("Stopper", parking).AddComponent<ParkingStoper>();
		stopper.lights = new[] { Lit("Light_0", stopper.gameObject), Lit("Light_1", stopper.gameObject) };
		stopper.materialsOn = lightsOn;
		stopper.materialsOff = lightsOff;
		return Engine.Prefab(parking);
	}

	static GameObject Enemy()
	{
		GameObject enemy = Part("EnemyTrain", null);
		PathFollow follow = Part("Engine", enemy).AddComponent<PathFollow>();
		// Stays disabled until the train enters its path's Trigger.
		follow.enabled = false;
		follow.speed = 5;
		Part("Wheel", follow.gameObject).AddComponent<enemyTrainWheelRotation>();
		return Engine.Prefab(enemy);
	}

	static GameObject Part(string name, GameObject parent, string tag = "Untagged", bool active = true)
	{
		GameObject part = new GameObject(name);
		// Tag and active state are set before parenting. The parent setter keeps world pose, so a
		// new part at the origin gets a local pose that undoes its parent's; callers parent under
		// objects still at the origin or set localPosition afterwards.
		part.tag = tag;
		part.SetActive(active);
		if (parent)
			part.transform.parent = parent.transform;
		return part;
	}

	static GameObject Lit(string name, GameObject parent)
	{
		GameObject part = Part(name, parent);
		// The renderer starts with no material until a script assigns one.
		part.AddComponent<Renderer>();
		return part;
	}

	static Material[] Materials(params string[] names)
	{
		// Materials carry names only, which the tests compare.
		return names.Select(n => new Material { name = n }).ToArray();
	}

	static void Set(object target, string field, object value)
	{
		// Finds only a non-public instance field on the target's type; a wrong name, a public
		// field or a private field of a base class makes GetField return null, and SetValue then
		// throws NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
