/*
 * Tests run the game's scripts on the stub engine: each test resets Engine, builds either the
 * example level through Program.BuildScene or a small scene by hand, then steps 0.02 s frames and
 * checks the scene. Trigger zones and collisions are faked by sending OnTriggerEnter,
 * OnTriggerExit or OnCollisionEnter messages to the train's scripts. Engine's scene, PlayerPrefs,
 * Input and CarGameplay.GameStart are static and shared, which is why parallel test runs are
 * turned off. A test must set PlayerPrefs and any track-row override before the first frame runs.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// The example's level scene, started: CarGameplay.Start, then the Start of what it loaded.
	static CarGameplay Level(int level, params string[] row)
	{
		Engine.Reset();
		PlayerPrefs.SetInt("CurrentLevel", level);
		CarGameplay game = Program.BuildScene();
		// The row override must be in place before the first frame, which starts the level.
		if (row.Length > 0)
			game.GetComponent<loadGameBg>().trackT[level - 1] = row;
		Frames(0.04f);
		return game;
	}

	static void Frames(float seconds)
	{
		// 3.8 s gives Math.Round(190) = 190 frames; rounding keeps float error from dropping one.
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			Engine.Frame(0.02f);
	}

	static void Until(Func<bool> done, float seconds)
	{
		// done is checked before each frame, so no frame runs if it already holds; the assert
		// fails once t reaches the limit.
		for (float t = 0; !done(); t += 0.02f)
		{
			Assert.True(t < seconds);
			Engine.Frame(0.02f);
		}
	}

	static T Find<T>()
	{
		// The first match among active objects only, or null when there is none.
		return (T)(object)Object.FindObjectOfType(typeof(T));
	}

	static Stoper[] Pieces()
	{
		return Object.FindObjectsOfType(typeof(Stoper)).Cast<Stoper>().ToArray();
	}

	static GameObject Child(Component parent, string name)
	{
		// Direct children only; First throws when no child has the name.
		return parent.transform.Cast<Transform>().First(t => t.name == name).gameObject;
	}

	static GameObject Zone(string tag, string name = "Zone")
	{
		// A fresh root object; its collider is what the train's scripts receive.
		GameObject zone = new GameObject(name);
		zone.tag = tag;
		zone.AddComponent<BoxCollider>();
		return zone;
	}

	static void Enter(CarGameplay game, GameObject zone, string message = "OnTriggerEnter")
	{
		// Reaches every script on the train, with OnTriggerEnter by default.
		game.MainPlayer.SendMessage(message, zone.GetComponent<Collider>());
	}

	static GameObject Lit(string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.AddComponent<Renderer>();
		return go;
	}

	static Material[] Materials(params string[] names)
	{
		return names.Select(n => new Material { name = n }).ToArray();
	}

	static string Material(GameObject go)
	{
		// Throws while the renderer has no material, which is why one Until below waits for
		// material != null first.
		return go.GetComponent<Renderer>().material.name;
	}

	static bool Collides(GameObject curve)
	{
		return curve.GetComponent<MeshCollider>().enabled;
	}

	[Fact]
	public void StartLevelBuildsItsTrackTrainParkingsAndEnemies()
	{
		// For every level, the pieces, parkings and enemies must match the level's tables.
		for (int level = 1; level <= 20; level++)
		{
			CarGameplay game = Level(level);
			LoadTrain load = game.GetComponent<LoadTrain>();
			// A code such as "d_0_7_st" splits to d, 0, 7, so its piece is named DS_7, and
			// "a_0_5_..." gives a_5.
			string[] places = game.GetComponent<loadGameBg>().trackT[level - 1].Select(c => c.Split('_')).Select(c => (c[0] == "d" ? "DS" : c[0]) + "_" + c[2]).ToArray();
			Assert.Equal(places, Pieces().Select(p => p.name));
			// One parking per player position beyond the first.
			Assert.Equal(load.playerPostion[level - 1].Length - 1, game.parkingArea.Length);
			// Enemies appear only when the level's first enemyPresent entry is above 0, one for
			// each enemy position.
			Assert.Equal(load.enemyPresent[level - 1][0] > 0 ? load.enemyposition[level - 1].Length : 0, Object.FindObjectsOfType(typeof(PathFollow)).Length);
			Assert.True(CarGameplay.GameStart);
		}
		CarGameplay third = Level(3);
		Stoper[] pieces = Pieces();
		Assert.All(pieces, p => Assert.Equal(1, p.transform.localScale.x));
		Assert.True(pieces[2].RoadCrossing && pieces[2].crossing.activeSelf);
		Assert.Equal("60", pieces[2].TrainSpeedLimit);
		Assert.Equal(DriveType.FrontRight, pieces[3].trainDrive);
		Assert.True(pieces[9].dualCurve);
		// Row a's anchor root is no longer among the active transforms once level 3 has started.
		Assert.DoesNotContain(third.GetComponent<loadGameBg>().trackpathNumber[0].transform, Object.FindObjectsOfType(typeof(Transform)));
		LoadTrain loadTrain = third.GetComponent<LoadTrain>();
		// Level 3 puts the train on place 2 and its one parking on place 3.
		Assert.Equal(loadTrain.vehiclePostion.transform.GetChild(2).position, third.MainPlayer.transform.position);
		Assert.Equal(loadTrain.vehiclePostion.transform.GetChild(3).position, third.parkingArea[0].transform.position);
		Assert.Equal(new[] { "Path_3", "Path_4" }, Object.FindObjectsOfType(typeof(PathFollow)).Select(e => ((PathFollow)e).transform.parent.parent.name));
	}

	[Fact]
	public void CountdownShowsSecondsLeftAndEndsTheLevel()
	{
		Level(2);
		Text clock = Find<timer>().GetComponent<Text>();
		// 30 s of frames after the start show " 29", with its leading space, and the game still
		// running.
		Frames(30);
		Assert.Equal(" 29", clock.text);
		Assert.True(CarGameplay.GameStart);
		Frames(30);
		Assert.False(CarGameplay.GameStart);
		Assert.Equal("Time is up", Find<UIHandler>().msgText.text);
	}

	[Fact]
	public void TriggerZonesOnTheTrain()
	{
		CarGameplay game = Level(3);
		Text message = Find<UIHandler>().msgText;
		PlayerPrefs.SetInt("Coins", 1000);
		Enter(game, Zone("Collision"));
		// A Collision zone costs 200 coins: 1000 becomes 800.
		Assert.Equal(800, PlayerPrefs.GetInt("Coins"));
		Enter(game, Zone("HornMsg"));
		Assert.Equal("Blow Horn Crossing is coming", message.text);
		Enter(game, Zone("horn"));
		Assert.True(game.HornAreaActive);
		// A speedLevel zone carries its limit in its name; "80" gives limit 80, then the zone's
		// collider is disabled.
		GameObject board = Zone("speedLevel", "80");
		Enter(game, board);
		Assert.Equal(80, game.speedLimit);
		Assert.Equal("80", game.speedLimitText.text);
		Assert.False(board.GetComponent<BoxCollider>().enabled);
		Assert.Equal("Look at speed limit its changed", message.text);
		// Piece 3 on level 3 has the dual track; entering its DT trigger hands the piece to
		// TrackChanger and hides the trigger.
		Stoper dual = Pieces()[3];
		GameObject trigger = Child(dual, "DT");
		Enter(game, trigger);
		Assert.Same(dual.gameObject, game.GetComponent<TrackChanger>().doulTrack);
		Assert.False(trigger.activeSelf);
		Assert.Equal("Focus on Turn", message.text);
		// A TCL zone clears the dual track again.
		Enter(game, Zone("TCL"));
		Assert.Null(game.GetComponent<TrackChanger>().doulTrack);
		Transform path = game.GetComponent<LoadTrain>().enemyPath.transform.GetChild(3);
		// Path 3's Trigger, child 1, wakes the enemy on child 2's Engine.
		Enter(game, path.GetChild(1).gameObject);
		Assert.True(path.GetChild(2).GetChild(0).GetComponent<PathFollow>().enabled);
	}

	[Fact]
	public void HornBlownInsideAZoneSparesTheCoins()
	{
		CarGameplay game = Level(3);
		PlayerPrefs.SetInt("Coins", 1000);
		foreach (bool blown in new[] { true, false })
		{
			GameObject horn = Zone("horn");
			// Given a parent, since leaving the horn zone is expected to deactivate that parent.
			horn.transform.parent = new GameObject("HornZone").transform;
			Enter(game, horn);
			if (blown)
				game.blowHorn();
			Enter(game, horn, "OnTriggerExit");
			Assert.False(horn.transform.parent.gameObject.activeSelf);
			Assert.False(game.HornAreaActive);
			// Coins carry over between passes: blown keeps 1000, then not blown costs 200, leaving
			// 800.
			Assert.Equal(blown ? 1000 : 800, PlayerPrefs.GetInt("Coins"));
		}
	}

	[Fact]
	public void SwitchTrackOnTheDualTrackEntered()
	{
		CarGameplay game = Level(3);
		TrackChanger changer = game.GetComponent<TrackChanger>();
		Stoper dual = Pieces()[3];
		// Before DT is entered doulTrack is null, so this call changes nothing.
		changer.changeTrack(2);
		Assert.True(Collides(dual.lCurve) && !Collides(dual.rCurve));
		Enter(game, Child(dual, "DT"));
		changer.changeTrack(2);
		Assert.True(!Collides(dual.lCurve) && Collides(dual.rCurve));
		changer.changeTrack(1);
		Assert.True(Collides(dual.lCurve) && !Collides(dual.rCurve));
		// Hitting the right rail untags the piece, after which changeTrack(2) leaves the left
		// curve colliding.
		game.MainPlayer.SendMessage("OnCollisionEnter", new Collision { gameObject = dual.rCurve.transform.GetChild(0).gameObject });
		Assert.Equal("Untagged", dual.gameObject.tag);
		changer.changeTrack(2);
		Assert.True(Collides(dual.lCurve));
		// A RearRight piece also ignores a right switch.
		Stoper rear = Pieces()[6];
		Assert.Equal(DriveType.RearRight, rear.trainDrive);
		changer.doulTrack = rear.gameObject;
		changer.changeTrack(2);
		Assert.True(Collides(rear.lCurve));
	}

	[Fact]
	public void EngineSpeedTurnsTheWheels()
	{
		CarGameplay game = Level(3);
		// Speed (3,0,4) has magnitude 5; after one frame the train wheel turns 12 degrees and the
		// enemy wheel 20.
		game.MainPlayer.GetComponent<Rigidbody>().velocity = new Vector3(3, 0, 4);
		Transform enemyWheel = Find<enemyTrainWheelRotation>().transform;
		float enemyAngle = enemyWheel.localRotation.eulerAngles.x;
		Engine.Frame(0.02f);
		Assert.Equal(5, removeTag.engineSpeed, 3);
		Assert.Equal(12, game.MainPlayer.transform.GetChild(0).localRotation.eulerAngles.x, 2);
		Assert.Equal(enemyAngle + 20, enemyWheel.localRotation.eulerAngles.x, 2);
	}

	[Fact]
	public void EnemyTrainFollowsItsPath()
	{
		CarGameplay game = Level(3);
		Transform path = game.GetComponent<LoadTrain>().enemyPath.transform.GetChild(3);
		PathFollow enemy = path.GetChild(2).GetChild(0).GetComponent<PathFollow>();
		Enter(game, path.GetChild(1).gameObject);
		// After 1 s the enemy heads for waypoint 1 at local (10,0,0): 4.9 along x from the path,
		// facing between 30 and 89 degrees.
		Frames(1);
		Assert.False(path.GetChild(0).GetChild(1).GetComponent<Renderer>().enabled);
		Assert.Equal(1, enemy.currentPoint);
		Assert.Equal(4.9f, (enemy.transform.position - path.position).x, 2);
		Assert.InRange(enemy.transform.eulerAngles.y, 30, 89);
	}

	[Fact]
	public void PathFollowWrapsAroundItsWaypoints()
	{
		CarGameplay game = Level(3);
		Transform path = game.GetComponent<LoadTrain>().enemyPath.transform.GetChild(3);
		PathFollow enemy = path.GetChild(2).GetChild(0).GetComponent<PathFollow>();
		enemy.enabled = true;
		// Going backward from waypoint 0 wraps to 3, the last of the four.
		enemy.PlayerDirection = PathFollow.direction.Backward;
		Engine.Frame(0.02f);
		Assert.Equal(3, enemy.currentPoint);
		enemy.transform.position = path.GetChild(0).GetChild(3).position;
		// Going forward from waypoint 3 wraps to 0.
		enemy.PlayerDirection = PathFollow.direction.Forward;
		Engine.Frame(0.02f);
		Assert.Equal(0, enemy.currentPoint);
	}

	[Fact]
	public void TutorialOnLevelOne()
	{
		CarGameplay game = Level(1);
		Tutorial tutorial = Find<Tutorial>();
		Assert.True(game._tutactive);
		Assert.False(tutorial.slider.interactable || tutorial.buttns.Any(b => b.interactable));
		// On level 1, after 3.8 s the tutorial shows its first step and unlocks only the camera
		// button.
		Frames(3.8f);
		Assert.Equal("Touch camera icon to change camera view ", tutorial.msg.text);
		Assert.True(tutorial.msg_bar.activeSelf && tutorial.pointer[0].activeSelf && tutorial.buttns[0].interactable);
		Assert.False(tutorial.buttns[1].interactable);
		tutorial.next();
		Assert.Equal("Total number of Station Parkings left to reached", tutorial.msg.text);
		tutorial.next();
		Assert.Equal("Keep an eye on speed to avoid collisions", tutorial.msg.text);
		Assert.True(tutorial.pointer[3].activeSelf);
		// The third next() ends the tutorial and unlocks every control.
		tutorial.next();
		Assert.False(tutorial.gameObject.activeSelf || game._tutactive);
		Assert.True(tutorial.slider.interactable && tutorial.buttns.All(b => b.interactable));
	}

	[Fact]
	public void TutorialLocksNothingOnOtherLevels()
	{
		CarGameplay game = Level(2);
		Tutorial tutorial = Find<Tutorial>();
		// On any other level the tutorial locks nothing and shows no bar.
		Frames(4);
		Assert.True(tutorial.slider.interactable && tutorial.buttns.All(b => b.interactable));
		Assert.False(tutorial.msg_bar.activeSelf || game._tutactive);
	}

	[Fact]
	public void SoundButtonsMuteOnlyWhenSoundIsOn()
	{
		Engine.Reset();
		soundControll sound = new GameObject("Sound").AddComponent<soundControll>();
		AudioListener.pause = false;
		sound.muteSound();
		Assert.True(AudioListener.pause);
		sound.sound_();
		Assert.False(AudioListener.pause);
		// With soundOnOff at 1, muteSound leaves the pause off.
		PlayerPrefs.SetInt("soundOnOff", 1);
		sound.muteSound();
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void CrossingBarrierAndSignalLights()
	{
		Level(1);
		// The first piece with a stop on level 1; RStop's child 1 is its barrier.
		Stoper stop = Pieces().First(p => p.stoper);
		Barrier_ barrier = stop.RStop.transform.GetChild(1).GetComponent<Barrier_>();
		Until(() => barrier.lights[0].GetComponent<Renderer>().material != null, 11);
		// Both triples of lights start red: red on, yellow and green off.
		Assert.Equal(new[] { "red_on", "yellow_off", "green_off", "red_on", "yellow_off", "green_off" }, barrier.lights.Select(Material));
		Until(() => Material(barrier.lights[2]) == "green_on", 21);
		Frames(7);
		// About 7 s after green the barrier stands between 80 and 90 degrees on z; 10 s after red
		// again it is back to 0 to 5.
		Assert.InRange(barrier.transform.localRotation.eulerAngles.z, 80, 90);
		Until(() => Material(barrier.lights[0]) == "red_on", 21);
		Frames(10);
		Assert.InRange(barrier.transform.localRotation.eulerAngles.z, 0, 5);

		Level(3);
		// The signal on piece 3 of level 3 switches between signal_3 and signal_1 about every half
		// second; Signal_1 stays hidden.
		GameObject signal = Child(Pieces()[3], "Signal_0");
		Assert.Equal("signal_3", Material(signal));
		Frames(0.5f);
		Assert.Equal("signal_1", Material(signal));
		Frames(0.6f);
		Assert.Equal("signal_3", Material(signal));
		Assert.False(Child(Pieces()[3], "Signal_1").activeSelf);
	}

	[Fact]
	public void ParkingStopperBlinksAndLowers()
	{
		CarGameplay game = Level(3);
		ParkingStoper stopper = game.parkingArea[0].transform.GetChild(0).GetComponent<ParkingStoper>();
		Assert.Equal(new[] { "red_on", "red_off" }, stopper.lights.Select(Material));
		Frames(0.3f);
		// The two lights swap on and off within 0.3 s.
		Assert.Equal(new[] { "red_off", "red_on" }, stopper.lights.Select(Material));
		stopper._startRotation();
		Frames(16);
		// After 16 s of lowering, the stopper's z angle lies between 279 and 285.
		Assert.InRange(stopper.transform.localRotation.eulerAngles.z, 279, 285);
	}

	[Fact]
	public void RedLightTurnsRedOnceForTwentySeconds()
	{
		Engine.Reset();
		redLight red = new GameObject("RedLight").AddComponent<redLight>();
		red.lights = Enumerable.Range(0, 4).Select(i => Lit("Light", new Vector3(i, 0, 0))).ToArray();
		red.materialsOn = Materials("red_on", "green_on");
		red.materialsOff = Materials("red_off", "green_off");
		red.textures = new[] { new Texture { name = "a" }, new Texture { name = "b" } };
		red._material = new Material();
		Engine.Frame(0.02f);
		// Lights 0 and 1 use the red pair and 2 and 3 the green pair; a single frame turns red off
		// and green on.
		Assert.Equal(new[] { "red_off", "red_off", "green_on", "green_on" }, red.lights.Select(Material));
		red.startRedLight();
		Assert.Contains(red._material.mainTexture, red.textures);
		Frames(0.2f);
		Assert.Equal(new[] { "red_on", "red_on", "green_off", "green_off" }, red.lights.Select(Material));
		Frames(20);
		Assert.Equal(new[] { "red_off", "red_off", "green_on", "green_on" }, red.lights.Select(Material));
		// A second call has no effect, so the light stays off.
		red.startRedLight();
		Frames(0.2f);
		Assert.Equal("red_off", Material(red.lights[0]));
	}

	[Fact]
	public void GatesFollowKeysAndGateState()
	{
		Engine.Reset();
		GateAnimation gates = new GameObject("Gates").AddComponent<GateAnimation>();
		gates.lGate = new[] { new GameObject("L") };
		gates.rGate = new[] { new GameObject("R1"), new GameObject("R2") };
		Animator[] animators = gates.lGate.Concat(gates.rGate).Select(g => g.AddComponent<Animator>()).ToArray();
		// Keys A, B and C give gateOpen 1, 2 and 0 on the animators of both gate arrays.
		foreach (var (key, open) in new[] { (KeyCode.A, 1), (KeyCode.B, 2), (KeyCode.C, 0) })
		{
			Input.keys.Add(key);
			Engine.Frame(0.02f);
			Assert.All(animators, a => Assert.Equal(open, a.GetInteger("gateOpen")));
		}
		// gateState sets the same value directly.
		gates.gateState(1);
		Assert.All(animators, a => Assert.Equal(1, a.GetInteger("gateOpen")));
	}

	[Fact]
	public void PassengersWalkAndGoBack()
	{
		Engine.Reset();
		TrainCharactorAnimation train = new GameObject("Train").AddComponent<TrainCharactorAnimation>();
		train.triggerObj = new[] { Lit("Trigger", new Vector3(0, 0, 10)) };
		GameObject[] groups = { new GameObject("In"), new GameObject("Out") };
		Transform[] people = Enumerable.Range(0, 4).Select(i => Lit("Passenger", new Vector3(i, 0, 0)).transform).ToArray();
		foreach (Transform person in people)
		{
			person.gameObject.AddComponent<Animation>();
			person.parent = groups[Array.IndexOf(people, person) / 2].transform;
		}
		train.passengerIn = new[] { groups[0] };
		train.passengerOut = new[] { groups[1] };
		Engine.Frame(0.02f);
		Assert.False(people.Any(p => p.gameObject.activeSelf) || train.triggerObj[0].GetComponent<Renderer>().enabled);
		Vector3 facing = people[3].rotation * Vector3.forward;
		// Passenger 3 at (3,0,0) faces the trigger at (0,0,10): direction (-3,0,10), whose length
		// is √109, so x = -3/√109.
		Assert.Equal(-3 / MathF.Sqrt(109), facing.x, 4);
		train.activeAnimation();
		Frames(3.1f);
		// After activeAnimation and 3.1 s every passenger is shown and walking, and passenger 0
		// has moved forward on z.
		Assert.All(people, p => Assert.True(p.gameObject.activeSelf && p.GetComponent<Animation>().IsPlaying("walkCycle")));
		Assert.True(people[0].position.z > 0);
		train.deactiveAnimation();
		// deactiveAnimation hides them, sets Ideal and puts passenger 0 back at the origin.
		Assert.All(people, p => Assert.True(!p.gameObject.activeSelf && p.GetComponent<Animation>().IsPlaying("Ideal")));
		Assert.Equal(new Vector3(0, 0, 0), people[0].position);
	}

	[Fact]
	public void SwipeSidewaysMovesThePanel()
	{
		Engine.Reset();
		GameObject panel = new GameObject("Panel");
		panel.AddComponent<swipe>();
		RectTransform rect = panel.AddComponent<RectTransform>();
		// The first drag, (100,10), is mostly sideways and moves the panel; the second, (5,100),
		// is mostly upward and adds nothing, leaving x at 100 and y at 0.
		foreach (Vector2 to in new[] { new Vector2(100, 10), new Vector2(5, 100) })
		{
			Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
			Engine.Frame(0.02f);
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = to, deltaPosition = to } };
			Engine.Frame(0.02f);
		}
		Assert.Equal(100, rect.anchoredPosition.x, 3);
		Assert.Equal(0, rect.anchoredPosition.y);
	}

	[Fact]
	public void LookAtTurnsBothToFaceEachOther()
	{
		Engine.Reset();
		GameObject a = new GameObject("A");
		GameObject b = new GameObject("B");
		b.transform.position = new Vector3(10, 0, 0);
		a.AddComponent<lookAt>().obj = b.transform;
		Engine.Frame(0.02f);
		// B at (10,0,0) is east of A, so A faces 90 degrees and B, facing back, 270.
		Assert.Equal(90, a.transform.eulerAngles.y, 3);
		Assert.Equal(270, b.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void MessageShowsThenHides()
	{
		Level(2);
		UIHandler ui = Find<UIHandler>();
		ui.showMsg("Hello");
		Assert.True(ui.msgText.gameObject.activeSelf);
		Assert.Equal("Hello", ui.msgText.text);
		// The message hides within 3.1 s.
		Frames(3.1f);
		Assert.False(ui.msgText.gameObject.activeSelf);
	}

	[Fact]
	public void SpeedBoardsTakeTheirLimitAndPoster()
	{
		string[] limits = { "10", "30", "40", "50", "60", "80", "100", "120", "70" };
		// Nine boards with one limit each, a dual piece with SP_40, and a lowercase sp piece that
		// shows no board.
		Level(1, limits.Select((l, i) => "a_0_" + i + "_st_rc_SP_" + l).Concat(new[] { "d_0_0_st_rc_SP_40", "a_0_9_st_rc_sp" }).ToArray());
		Stoper[] pieces = Pieces();
		string[] posters = { "speed_10", "speed_30", "speed_40", "speed_50", "speed_60", "speed_80", "speed_100", "speed_120", "speed_other" };
		// 70 has no poster of its own and gets speed_other.
		Assert.Equal(posters, pieces.Take(9).Select(p => Material(p.speedLimiter.transform.GetChild(1).gameObject)));
		Assert.Equal(limits, pieces.Take(9).Select(p => p.speedLimiter.transform.GetChild(0).name));
		Assert.False(pieces[0].speedLimiter1.activeSelf);
		// On a dual piece the limit goes to speedLimiter1.
		Assert.Equal("40", pieces[9].speedLimiter1.transform.GetChild(0).name);
		Assert.Equal("speed_40", Material(pieces[9].speedLimiter1.transform.GetChild(1).gameObject));
		Assert.False(pieces[10].speedLimiter.activeSelf);
	}

	[Fact]
	public void DriveLettersAndStopsSetUpEachPiece()
	{
		// Codes cover each drive suffix, xx and none; upper-case ST turns a stop on and RC a
		// crossing.
		Level(1, "c_0_0_ST_rc_sp_fl", "e_0_1_ST_rc_sp_fr", "e_0_2_ST_rc_sp_rl", "e_0_3_ST_rc_sp_rr", "e_0_4_ST_rc_sp_RR", "e_0_5_ST_rc_sp_xx", "b_0_0_ST_RC_sp", "b_0_1_st_rc_sp");
		Stoper[] p = Pieces();
		// An unknown suffix such as xx, or none at all, gives All.
		Assert.Equal(new[] { DriveType.FrontLeft, DriveType.FrontRight, DriveType.RearLeft, DriveType.RearRight, DriveType.REARRIGHT_, DriveType.All, DriveType.All, DriveType.All }, p.Select(s => s.trainDrive));
		Assert.True(!Collides(p[0].lCurve) && Collides(p[0].rCurve) && Child(p[0], "DT").activeSelf && p[0].LStop.activeSelf && !p[0].RStop.activeSelf);
		Assert.True(Collides(p[1].lCurve) && !Collides(p[1].rCurve) && Child(p[1], "DT").activeSelf && !p[1].LStop.activeSelf && !p[1].RStop.activeSelf);
		Assert.True(p[2].rCurve.activeSelf && !p[2].lCurve.activeSelf && p[2].RStop.activeSelf && !p[2].LStop.activeSelf);
		Assert.Equal("Untagged", p[2].rCurve.tag);
		foreach (Stoper rear in p.Skip(3).Take(2))
			Assert.True(rear.lCurve.activeSelf && !rear.rCurve.activeSelf && rear.LStop.activeSelf && !rear.RStop.activeSelf && rear.lCurve.tag == "Untagged");
		Assert.True(p[5].RStop.activeSelf && !Child(p[5], "DT").activeSelf);
		Assert.True(p[6].RStop.activeSelf && p[6].crossing.activeSelf);
		Assert.False(p[7].RStop.activeSelf || p[7].crossing.activeSelf);
	}
}
