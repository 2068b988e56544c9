// The start's `spawn TYPE` set-ups for the view and controls: the children, tags, names and links each
// behaviour looks up when a level designer places it. The env ones find the player by its tag.
using UnityEngine;

public static partial class Scenes
{
	static void SpawnView()
	{
		var s = Commands.SpawnSetups;
		// A stick of its own (`stick PlayerControlStick X Y`); the touchpads drive a walker of their own.
		s["PlayerControl"] = go => ControlRig(go, Add<CNJoystick>("PlayerControlStick"));
		s["CNTouchpad"] = go => ControlRig(Obj(go.name + "Walker"), go.AddComponent<CNTouchpad>());
		s["CNThrowableTouchpad"] = go => ControlRig(Obj(go.name + "Walker"), go.AddComponent<CNThrowableTouchpad>());
		s["JoyStickHandler"] = go => go.AddComponent<JoyStickHandler>().MovementJoystick = Methods.getPlayer().GetComponent<PlayerScript>().StickRorate;
		s["SimpleSmoothMouseLook"] = go => go.AddComponent<SimpleSmoothMouseLook>().bulletPrefab = Methods.getPlayer().GetComponent<MouseLook>().bulletPrefab;
		s["FollowScript"] = go =>
		{
			var f = go.AddComponent<FollowScript>();
			f.target = Methods.getPlayer().transform;
			f.smoothTime = 0.5f;
		};
		// On a spinning parent, 2 units off its axis.
		s["FixedRotation"] = go =>
		{
			GameObject spinner = Obj("Spinner", null, null, typeof(Rotate));
			spinner.transform.position = go.transform.position - new Vector3(2, 0, 0);
			go.transform.SetParent(spinner.transform);
		};
		// Turns the child the linker makes for environmentCamera.
		s["RotateCamera"] = go => go.AddComponent<RotateCamera>().cameraRotSpeed = 30;
		s["CameraShake"] = go =>
		{
			var c = go.AddComponent<CameraShake>();
			c.camTransform = go.transform;
			c.shake = 0.5f;
		};
		s["DayNightCycle"] = go => DayNight(go);
		s["ParallexHandler"] = go =>
		{
			var p = go.AddComponent<ParallexHandler>();
			p.ParrallexComponents = new GameObject[4];
			for (int i = 0; i < 4; i++) p.ParrallexComponents[i] = Hidden(Obj("Layer" + (i + 1), go.transform));
			p.MovementSpeed = 20;
			p.ExitDistance = go.transform.position.x - 30;
		};
		// Runs at the player and, 20 units away, fires its cannon at them.
		s["GenericMovement"] = go =>
		{
			var m = go.AddComponent<GenericMovement>();
			m.movementSpeed = 10;
			m.stopDistance = 20;
			m.canonScript = Add<Canon>("Canon", go.transform);
			m.canonScript.bulletPrefab = Methods.getPlayer().GetComponent<MouseLook>().bulletPrefab;
			m.canonScript.muzzleEffect = Hidden(Obj("muzzleEffect", m.canonScript.transform));
			m.canonScript.mBulletDamage = 2;
		};
		s["BounceScript"] = go =>
		{
			var b = go.AddComponent<BounceScript>();
			b.gravityStep = 10;
			b.maxGravity = 1;
			b.bounceForce = 0.5f;
		};
		// Three panels that slide 3 units in from where they wait.
		s["HudAnimations"] = go =>
		{
			var h = go.AddComponent<HudAnimations>();
			h.stats = Panel("stats", go, new Vector3(0, 3, 0));
			h.powerUpButtons = Panel("powerUpButtons", go, new Vector3(-3, 0, 0));
			h.GameItems = Panel("GameItems", go, new Vector3(3, 0, 0));
		};
		s["RectScript"] = go =>
		{
			var r = go.AddComponent<RectScript>();
			r.width = 200;
			r.height = 100;
		};
		s["SpawnPositionHandler"] = go =>
		{
			var h = go.AddComponent<SpawnPositionHandler>();
			h.SoldierSpawnPositions = new[] { Add<SPData>("SoldierSlot1", go.transform), Add<SPData>("SoldierSlot2", go.transform) };
			h.VehicleSpawnPositions = new[] { Add<SPData>("VehicleSlot1", go.transform) };
		};
		// The route's points 1, 2, 3 make a 10-unit square with the start, and it waits 1 s at 2.
		s["WayPointScript"] = go =>
		{
			var w = go.AddComponent<WayPointScript>();
			w.movePointParent = Obj("WayPoints");
			Vector3[] at = { new Vector3(0, 0, 10), new Vector3(10, 0, 10), new Vector3(10, 0, 0) };
			for (int i = 0; i < at.Length; i++)
				Add<PointData>((i + 1).ToString(), w.movePointParent.transform).transform.position = go.transform.position + at[i];
			w.movePointParent.transform.Find("2").GetComponent<PointData>().delay = 1;
			w.movementSpeed = 5;
			w.rotationSpeed = 5;
			w.loop = true;
		};
		s["NavMeshTest"] = go =>
		{
			go.AddComponent<NavMeshAgent>();
			go.AddComponent<NavMeshTest>().targetPos = Methods.getPlayer().transform;
		};
		// Moves the player (the first-person controller) while a button is held.
		s["DebugControls"] = go =>
		{
			var d = go.AddComponent<DebugControls>();
			d.fpc = Methods.getPlayer().transform;
			foreach (string b in new[] { "btnForward", "btnBackward", "btnLeft", "btnRight", "btnUp", "btnDown", "btnTimeChange" })
				FieldSet(d, b, Button(b, go.transform));
			d.txtTime = Text("txtTime", go.transform, "Time : 0");
			d.txtHeight = Text("txtHeight", go.transform, "");
			d.txtHorizontal = Text("txtHorizontal", go.transform, "");
			d.txtDepth = Text("txtDepth", go.transform, "");
			d.dnc = DayNight(Obj("DayNightCycle", go.transform));
		};
		// On the HUD's pause panel: its Root slides in while the game is paused.
		s["PauseScript"] = go =>
		{
			go.transform.SetParent(Methods.getHud().pausePanel.transform);
			GameObject root = Obj("Root", go.transform);
			root.transform.localPosition = new Vector3(0, 370, 0);
			go.AddComponent<PauseScript>().Root = root;
		};
		// The main panel, the two upgrade panels it switches to (hidden) and their buttons.
		s["SharkStoreScript"] = go =>
		{
			Obj("panelMain", go.transform);
			Hidden(Obj("panelGunUpgrade", go.transform));
			Hidden(Obj("panelShipUpgrade", go.transform));
			Button("btnGunUpgrade", go.transform);
			Button("btnShipUpgrade", go.transform);
		};
		// A button a pack: btnGoldPack1-5, btnCashPack1-5 and btnGold.
		s["CashCoinCallbacks"] = go =>
		{
			for (int i = 1; i <= 5; i++)
				foreach (string kind in new[] { "Gold", "Cash" }) Button("btn" + kind + "Pack" + i, go.transform, go, "Buy" + kind + "Pack" + i);
			Button("btnGold", go.transform, go, "BuyGold");
		};
		s["CurrentSceneScript"] = go => go.AddComponent<CurrentSceneScript>().Scene = Constants.Android_Scene.LEVELSELECT;
		s["SwitchScreenScript"] = go => LoadingScreen(go.AddComponent<SwitchScreenScript>());
	}

	/// <summary>A PlayerControl on `go` moved by `stick`, with its camera pivot, animated model and follow camera.</summary>
	static void ControlRig(GameObject go, CNAbstractController stick)
	{
		var control = go.AddComponent<PlayerControl>();
		control.MovementJoystick = stick;
		control.cameraPivot = Obj("cameraPivot", go.transform).transform;
		control.cameraPivot.localPosition = new Vector3(0, 1.6f, 0);
		control.playerAnimator = Obj("model", go.transform, null, typeof(Animator)).GetComponent<Animator>();
		control.cam = Add<CameraFollowExample>(go.name + "Camera");
		control.cam.target = go.transform;
	}

	static DayNightCycle DayNight(GameObject go)
	{
		var d = go.AddComponent<DayNightCycle>();
		d.colors = new[] { Color.white, new Color(1, 0.6f, 0.3f), new Color(0.2f, 0.2f, 0.4f), new Color(0.6f, 0.8f, 1) };
		d.waterMaterial = new Material();
		return d;
	}

	static AnimateTweenUsingPositionArray Panel(string name, GameObject parent, Vector3 shown)
	{
		var t = Add<AnimateTweenUsingPositionArray>(name, parent.transform);
		t.positionTarget = new[] { shown, shown * 2 };
		t.transform.localPosition = shown * 2;
		return t;
	}
}
