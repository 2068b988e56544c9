// Scene "env", the gameplay scene: the player (PlayerScript, MouseLook, PlayerControl2, its camera
// and sticks), the HUD (tagged Hud) with its texts, bars, buttons, pause panel, briefing, end screen
// and tutorial, the enemy spawner (tagged SpawnManager) with its spawn points and enemy prefabs, the
// level switcher, timer, powers, pools and the helicopter route. The player stands at the origin
// facing +z; spawn points, 75 units away at 0, 20, -20 and 40 degrees in turn, send their enemies 5
// units nearer. Enemy colliders are on layer Enemy and the player's on layer Player, the layers the
// two rays use; the blasts are triggers named as EnemyScript expects, the air strike's wide enough
// to reach the enemies' ground from the player's.
using UnityEngine;

public static partial class Scenes
{
	const int EnemyLayer = 8, PlayerLayer = 9, HudLayer = 10;

	static void BuildEnv()
	{
		LayerMask.Define("Enemy", EnemyLayer);
		LayerMask.Define("Player", PlayerLayer);
		LayerMask.Define("HUDLayer", HudLayer);
		GameObject hudCam = Obj("HudCamera", null, null, typeof(tk2dCamera));
		hudCam.layer = HudLayer;
		hudCam.AddComponent<Camera>().orthographic = true;

		PlayerScript player = BuildPlayer();
		BuildPowers();
		HudScript hud = BuildHud(player);
		BuildSpawner(hud);

		var switcher = Add<LevelSwitchHandler>("LevelSwitchHandler");
		switcher.moveTransform = Obj("PlayerStart").transform;
		Add<GameTimer>("GameTimer").txtTime = Text("txtTime", hud.timePanel.transform, "00:00");
		Add<Timer>("timer");
		BuildHeli();
		RenderSettings.skybox = new Material(); // the sky whose tint DayNightCycle steps

		// The top bar (its back goes from the end screen to the menu), hidden until the end screen brings
		// it up, and the store the end screen's Next opens.
		TopBarScript top = BuildTopBar(null, null);
		Hidden(top.gameObject);
		BuildStore(top, null);
	}

	static PlayerScript BuildPlayer()
	{
		// The player comes in by the helicopter; LevelSwitchHandler puts it at PlayerStart.
		// It stands on a boat: the parent, with a renderer, that the sharks circle.
		GameObject go = Obj("Player", Obj("Boat", null, null, typeof(MeshRenderer)).transform, "Player");
		go.transform.position = new Vector3(0, 30, -60);
		go.layer = PlayerLayer;
		// Wide and deep enough that a commando's rocket, which bursts within 1 unit of the player's
		// position, touches it.
		Box(go, new Vector3(0, 0.5f, 0), new Vector3(2, 3, 2), false);
		Kinematic(go);
		var player = go.AddComponent<PlayerScript>();
		var look = go.AddComponent<MouseLook>();
		var control = go.AddComponent<PlayerControl2>();

		// The camera is the pivot the player's ray starts from; MouseLook turns the player under it.
		GameObject cam = Obj("Main Camera", go.transform, "MainCamera");
		cam.transform.localPosition = new Vector3(0, 1.6f, 0);
		control.camMain = cam.AddComponent<Camera>();
		control.cameraPivot = cam.transform;
		control.layerMask = 1 << EnemyLayer;
		control.playerAnimator = go.AddComponent<Animator>();
		control.MuzzleFlash = Hidden(Obj("MuzzleFlash", cam.transform));

		GameObject guns = Obj("Guns", cam.transform);
		look.GUNS = new GameObject[STATCONSTANTS.TOTAL_GUNS];
		for (int i = 0; i < look.GUNS.Length; i++) look.GUNS[i] = Obj("Gun" + (i + 1), guns.transform);
		GameObject sounds = Obj("GunSounds", go.transform);
		look.gunSounds = new AudioSource[STATCONSTANTS.TOTAL_GUNS];
		look.gunSecondarySounds = new AudioSource[STATCONSTANTS.TOTAL_GUNS];
		for (int i = 0; i < look.gunSounds.Length; i++)
		{
			look.gunSounds[i] = sounds.AddComponent<AudioSource>();
			look.gunSecondarySounds[i] = sounds.AddComponent<AudioSource>();
		}
		player.hitSounds = new[] { Obj("HitSounds", go.transform).AddComponent<AudioSource>() };
		look.bulletPrefab = Prefab<Bullet>("Bullet");
		look.bulletPrefab.explosionPrefab = Prefab<Explosion>("Explosion");
		look.killShotBullet = Hidden(Obj("killShotBullet", cam.transform));
		Hidden(Obj("BloodSplat", null, null, typeof(tk2dSpriteAnimator)));

		Obj("shield", go.transform).transform.localScale = Vector3.zero;
		Hidden(Obj("ShieldCyclone", go.transform));
		Hidden(Obj("GreenShield", go.transform));
		return player;
	}

	static HudScript BuildHud(PlayerScript player)
	{
		GameObject go = Obj("HUD", null, "Hud");
		go.layer = HudLayer;
		var hud = go.AddComponent<HudScript>();
		Transform h = go.transform;

		// The counts, bars and power buttons; hidden while zoomed, paused and at the end.
		GameObject items = Obj("hudItems", h);
		Transform it = items.transform;
		hud.txtLvl = Text("txtLvl", it, "Level:1");
		hud.txtCash = Text("txtCash", it);
		hud.txtCash.tag = "Cash";
		hud.txtCoin = Text("txtCoin", it);
		hud.txtCoin.tag = "Coin";
		hud.countPanel = Obj("countPanel", it);
		hud.txtEnemyCount = Text("txtEnemyCount", hud.countPanel.transform);
		hud.timePanel = Hidden(Obj("timePanel", it));
		hud.pAbPanel = Hidden(Obj("pAbPanel", it));
		hud.HealthBar = Obj("HealthBar", it);
		hud.PowerBar = Obj("PowerBar", it);
		Button("btnHealthUp", it, go, "OnHealthBtnPressed");
		Button("btnPowerUp", it, go, "OnPowerUpBtnPressed");
		Button("btnInVul", it, go, "OnInvulPressed");
		Button("btnAirstrike", it, go, "OnAirStrikePressed");
		Button("btnMines", it, go, "OnLaserMissilePressed");
		hud.btnTorpedo = Button("btnTorpedo", it);
		hud.btnTorpedo.gameObject.AddComponent<tk2dSprite>();
		Button("btnPause", it, go, "onBackPause");
		// No HUD method calls these two powers, so their buttons call them as a scene's button would.
		Button("btnArtillery", it, FindBuilt("PowerArtillery"), "fireartillary");
		Button("btnLayMines", it, FindBuilt("PowerMines"), "deployMines");

		// Aim and, while aiming, fire.
		GameObject game = Obj("gameItems", h);
		hud.aim = Obj("aim", game.transform);
		Button("btnZoom", hud.aim.transform, go, "AimPressed");
		hud.FireItems = Hidden(Obj("FireItems", game.transform));
		Button("BtnFire", hud.FireItems.transform, go, "FirePressed");
		foreach (string stick in new[] { "StickMove", "StickRorate" }) Add<CNJoystick>(stick, h);
		player.GetComponent<PlayerControl2>().MovementJoystick = FindBuilt("StickMove").GetComponent<CNJoystick>();
		FindBuilt("StickRorate").AddComponent<JoyStickHandler>().MovementJoystick = FindBuilt("StickRorate").GetComponent<CNJoystick>();

		hud.crossHair = Obj("crossHair", h);
		hud.headShot = Hidden(Text("headShot", h, "Head Shot").gameObject);
		hud.distaceShot = Hidden(Text("distaceShot", h, "Distance Shot").gameObject);
		foreach (string hidden in new[] { "zoomScope", "gunReloadDialog", "sharkBite", "sharkMark" }) Hidden(Obj(hidden, h));
		Hidden(Obj("hitSprite", h, null, typeof(tk2dSprite)));
		Hidden(Obj("bloodEffect", h, null, typeof(tk2dSprite)));

		// Pause panel, the new-unit notice and the briefing with the level's total units.
		hud.pausePanel = Hidden(Obj("pausePanel", h));
		Button("btnPauseYes", hud.pausePanel.transform, go, "onPauseYes");
		Button("btnPauseNo", hud.pausePanel.transform, go, "onPauseNo");
		hud.newUnityScreen = Hidden(Obj("newUnityScreen", h));
		hud.newUnitName = Text("newUnitName", hud.newUnityScreen.transform, "");
		Button("btnNewUnitContinue", hud.newUnityScreen.transform, go, "onNewUnityContinue");
		// The briefing (TotalUnitsScript) shows the panel of the mission type; Continue starts the level.
		hud.totalUnityScreen = Hidden(Obj("totalUnityScreen", h, null, typeof(TotalUnitsScript)));
		var briefing = hud.totalUnityScreen.GetComponent<TotalUnitsScript>();
		briefing.NUnitMode = Obj("NUnitMode", hud.totalUnityScreen.transform);
		briefing.TUnitMode = Obj("TUnitMode", hud.totalUnityScreen.transform);
		briefing.TimeMode = Obj("TimeMode", hud.totalUnityScreen.transform);
		briefing.totalEnemies = hud.totalUnitCount = Text("totalUnitCount", briefing.NUnitMode.transform);
		briefing.totalTime = Text("totalTime", briefing.TimeMode.transform, "");
		Button("btnBriefingContinue", hud.totalUnityScreen.transform, hud.totalUnityScreen, "onYes");

		BuildEndScreen(h);
		BuildTutorial(h);
		return hud;
	}

	static void BuildEndScreen(Transform h)
	{
		GameObject go = Hidden(Obj("LevelCompleteFail", h, null, typeof(LevelCompleteFailScript)));
		var end = go.GetComponent<LevelCompleteFailScript>();
		end.completeItems = Obj("completeItems", go.transform);
		Transform c = end.completeItems.transform;
		Text("txtComplete", c, "Mission Complete");
		end.txtKillBonus = Text("txtKillBonus", c);
		end.txtStageBonus = Text("txtStageBonus", c);
		end.txtTotalCash = Text("txtTotalCash", c);
		end.txtXp = Text("txtXp", c);
		Button("btnNext", c, go, "OnNextPressed");
		end.failItems = Obj("failItems", go.transform);
		Text("txtFailed", end.failItems.transform, "Mission Failed");
		Button("btnRetry", end.failItems.transform, go, "OnRetryPressed");
		Button("btnMenu", go.transform, go, "OnMenuPressed");
		GameObject rate = Hidden(Obj("RateUs", go.transform, null, typeof(RateUsScript)));
		foreach (string method in new[] { "OnYes", "OnMayBe", "OnDontShow" })
			Button("btnRate" + method.Substring(2), rate.transform, rate, method);
		end.rateUs = rate.GetComponent<RateUsScript>();
	}

	/// <summary>The game tutorial's panel: one hidden dialog a step, its arrows and the reach trigger.</summary>
	static void BuildTutorial(Transform h)
	{
		GameObject go = Hidden(Obj("TutorialPanel", h, null, typeof(TutorialScript)));
		string[,] steps = {
			{ "welcomeDialog", "OnWelcomeContinuePressed" }, { "moveDialog", "OnTouchContinuePressed" },
			{ "tutorial2Dialog", "onTutorial2DialogPressed" }, { "paratrooperDialog", "OnParaContinue" },
			{ "instructionDialogue", "OnRojerThat" }, { "tutorialCompleteDialog", "onTutorialContinuePressed" },
			{ "missileDialog", null }, { "zoomPanel", null }, { "zoomOutPanel", null } };
		for (int i = 0; i < steps.GetLength(0); i++)
		{
			GameObject dialog = Hidden(Obj(steps[i, 0], go.transform));
			if (steps[i, 1] != null) Button(steps[i, 0] + "Continue", dialog.transform, go, steps[i, 1]);
		}
		foreach (string name in new[] { "bg", "instructionArrow", "missileArrow", "zoomArrow", "MovementArrow", "paraArrows",
			"JoyStickArrow", "AirStrikeArrownew", "JoyStickArrowRotate", "reachInArrow", "playerViewPort", "tutorialColliders" })
			Hidden(Obj(name, go.transform));
		Obj("OtherColldiers", go.transform);
		foreach (string button in new[] { "btnAirstrike", "btnInVul", "btnMines", "btnZoom", "BtnFire", "btnTorpedo", "btnHealthUp", "btnPowerUp" })
			FieldSet(go.GetComponent<TutorialScript>(), button, FindBuilt(button));
		// The spot the tutorial has the player walk to.
		GameObject reach = Hidden(Obj("ReachArrow", null, null, typeof(BoxCollider)));
		reach.transform.position = new Vector3(0, 1, 6);
		reach.GetComponent<BoxCollider>().size = new Vector3(3, 3, 3);
		reach.GetComponent<BoxCollider>().isTrigger = true;
	}

	static void BuildSpawner(HudScript hud)
	{
		var spawner = Add<EnemySpawnManager>("EnemySpawnManager", null, "SpawnManager");
		spawner.levelCompleteOrBossShowDelay = 2;
		spawner.simpleSoldierPrefab = Enemy<EnemySoldierScript>("Soldier", LMC.UnitId.SOLDIER, 2, 1.5f, hud);
		spawner.terroristPrefab = Enemy<EnemyTerroristScript>("Terrorist", LMC.UnitId.TERRORIST, 6, 1.2f, hud);
		spawner.commandoPrefab = Enemy<EnemyCommandoScript>("Commando", LMC.UnitId.COMMANDO, 10, 3f, hud);
		// The boss: a carrier without a head, whose wreck outlasts the 5 s before it ends the level.
		spawner.bossPrefab = Enemy<EnemyCarrierShip>("CarrierShip", LMC.UnitId.BOSS, 3, 2f, hud, false);
		spawner.bossPrefab.recycleDelay = 8;

		// A spawn point's trigger reaches the player, who adds it to the spawner on entering it. Outside
		// the tutorial a point serves one enemy, so there is one for each enemy of the largest level (the
		// last tier's, from level 10) and its boss, on the four lines in turn; the tutorial uses the first four.
		float[] yaw = { 0, 20, -20, 40 };
		const float range = 70;
		int points = new AsLevelManager(LMC.BASE_LEVEL_ENEMY_T3).getTotalEnemies() + 1;
		spawner.tutorialPoints = new SpawnPoint[yaw.Length];
		for (int i = 0; i < points; i++)
		{
			Quaternion q = Quaternion.Euler(0, yaw[i % yaw.Length], 0);
			GameObject p = Obj("SpawnPoint" + (i + 1), null, "SpawnPoint", typeof(SpawnPoint));
			p.transform.position = q * new Vector3(0, 0, range + 5);
			var area = p.AddComponent<SphereCollider>();
			area.isTrigger = true;
			area.radius = range + 10;
			SpawnPoint point = p.GetComponent<SpawnPoint>();
			point.spawnPoint = p.transform;
			point.ReachPoint = Obj("ReachPoint", p.transform).transform;
			point.ReachPoint.position = q * new Vector3(0, 0, range);
			if (i < yaw.Length) spawner.tutorialPoints[i] = point;
		}
	}

	/// <summary>An enemy prefab: body and head colliders on layer Enemy, the model with its health bar,
	/// animator and sounds.</summary>
	static T Enemy<T>(string name, LMC.UnitId id, float damage, float rate, HudScript hud, bool head = true) where T : EnemyScript
	{
		GameObject go = Obj(name, null, "enemy");
		go.layer = EnemyLayer;
		Box(go, new Vector3(0, 0.9f, 0), new Vector3(0.8f, 1.8f, 0.8f), false);
		Kinematic(go);
		go.AddComponent<NavMeshAgent>();
		T e = go.AddComponent<T>();
		e.unitId = id;
		e.fireDamage = damage;
		e.fireRate = rate;
		e.fireDistance = 80;
		e.recycleDelay = 3;
		e.layerMask = 1 << PlayerLayer;
		e.hud = hud;
		GameObject model = Obj("model", go.transform, null, typeof(MeshRenderer), typeof(Animator));
		e.anim = model.AddComponent<SoldierAnimScript>();
		go.AddComponent<HealthScript>().renderObject = model;
		if (head)
		{
			e.Head = Obj("Head", go.transform);
			e.Head.layer = EnemyLayer;
			Box(e.Head, new Vector3(0, 2.05f, 0), new Vector3(0.5f, 0.5f, 0.5f), false);
			FieldSet(e, "HeadArea", e.Head);
		}
		e.firePosition = Obj("firePosition", go.transform).transform;
		e.firePosition.localPosition = new Vector3(0, 1.5f, 0.5f);
		Hidden(Obj("arrow", go.transform));
		Hidden(Obj("MuzzleFlash", go.transform));
		Engine.MakePrefab(go);
		return e;
	}

	static void BuildPowers()
	{
		// The strike flies its 550 local units along +z in 6 s under a route scaled 0.3: under a unit
		// a frame, so the lead plane passes within 0.5 of the player's z (from -104 to 60) and drops
		// the bombs there, at 3.8 s for a player at the origin.
		Transform route = Obj("AirStrikeRoute").transform;
		route.position = new Vector3(0, 40, 0);
		route.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		GameObject strikeGo = Obj("AirStrike", route, null, typeof(AirStrikeScript));
		strikeGo.transform.localPosition = new Vector3(0, 0, -350);
		var strike = strikeGo.GetComponent<AirStrikeScript>();
		strike.planes = new GameObject[4];
		for (int i = 0; i < strike.planes.Length; i++)
		{
			strike.planes[i] = Hidden(Obj("Plane" + (i + 1), strikeGo.transform));
			strike.planes[i].transform.localPosition = new Vector3(-15 + 10 * i, 0, 5f / 3f);
		}
		strike.jet = strike.planes[1];
		GameObject bomb = Obj("Bomb", null, null, typeof(MeshRenderer), typeof(AudioSource), typeof(AirStrikeBomb));
		Kinematic(bomb);
		Blast(bomb, "A_Explosion", 80).AddComponent<ParticleSystem>();
		strike.bombPrefab = bomb.GetComponent<AirStrikeBomb>();
		Engine.MakePrefab(bomb);

		var laser = Add<PowerLaserMissile>("PowerLaserMissile");
		laser.missileTransform = Obj("missileTransform", laser.transform).transform;
		laser.missileTransform.position = new Vector3(0, 8, 0);
		laser.torpedoTransform = Obj("torpedoTransform", laser.transform).transform;
		laser.torpedoTransform.position = new Vector3(0, 0, 2);
		GameObject missile = Obj("LaserMissile", null, null, typeof(MeshRenderer), typeof(AudioSource));
		Kinematic(missile);
		var lm = missile.AddComponent<LaserMissile>();
		lm.rotationSpeed = 10;
		lm.laserSpeed = 28;
		lm.torpedoSpeed = 28;
		lm.blastTime = 1;
		lm.collider = (BoxCollider)Blast(missile, "P_Explosion", 0).GetComponent<Collider>();
		laser.misslesPrefab = lm;
		Engine.MakePrefab(missile);

		var artillery = Add<PowerArtillery>("PowerArtillery");
		artillery.FirePointParent = Obj("FirePointParent", artillery.transform);
		for (int i = 0; i < 10; i++) Obj("FirePoint" + (i + 1), artillery.FirePointParent.transform).transform.position = new Vector3(-9 + 2 * i, 15, -10);
		GameObject shell = Obj("ArtilleryShell", null, null, typeof(AudioSource));
		Kinematic(shell);
		var fire = shell.AddComponent<ArtilleryFire>();
		fire.speed = 28;
		fire.rotationSpeed = 10;
		fire.collider = (BoxCollider)Blast(shell, "A_Explosion", 0).GetComponent<Collider>();
		artillery.artillaryMisslesPrefab = fire;
		Engine.MakePrefab(shell);

		GameObject mine = Obj("Mine", null, null, typeof(MeshRenderer), typeof(ParticleEmitter));
		Box(mine, Vector3.zero, new Vector3(2, 2, 2), true);
		Add<PowerMineScript>("PowerMines").minePrefab = mine.AddComponent<MineItemScript>();
		Engine.MakePrefab(mine);
		Add<TorpedoLauncher>("TorpedoLauncher");

		// The commando's rocket, from the pool that PoolHandler fills.
		var pools = Add<PoolHandler>("PoolHandler");
		GameObject rocket = Obj("EnemyRocket", null, null, typeof(MeshRenderer));
		Box(rocket, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f), true);
		var er = rocket.AddComponent<EnemyRocketScript>();
		er.rotationSpeed = 5;
		er.movementSpeed = 20;
		er.blastTime = 1;
		pools.enemyRocketPrefab = er;
		pools.enemyRocketQuantity = 4;
		Engine.MakePrefab(rocket);
	}

	static void BuildHeli()
	{
		GameObject heli = Obj("Heli", null, null, typeof(MoveHeli), typeof(HeliIntroScript));
		heli.transform.position = new Vector3(0, 30, -60);
		var move = heli.GetComponent<MoveHeli>();
		move.movePointParent = Obj("HeliRoute");
		for (int i = 1; i <= 3; i++)
			Obj(i.ToString(), move.movePointParent.transform, null, typeof(PointData)).transform.position = new Vector3(-200 + 200 * (i % 3), 30, 200 * (i - 1));
		var intro = heli.GetComponent<HeliIntroScript>();
		intro.Points = new Transform[3];
		for (int i = 0; i < 3; i++) (intro.Points[i] = Obj("HeliStart" + (i + 1)).transform).position = new Vector3(-100 + 100 * i, 30, -60);
	}

	// ---- small kit -----------------------------------------------------------------------------

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		var box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A rigidbody that neither falls nor is pushed, so the object's triggers fire.</summary>
	static void Kinematic(GameObject go)
	{
		var body = go.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
	}

	/// <summary>A blast trigger child, named as EnemyScript.OnTriggerEnter expects, off until it explodes.</summary>
	static GameObject Blast(GameObject owner, string name, float radius)
	{
		GameObject blast = Obj(name, owner.transform);
		Collider c = radius > 0 ? (Collider)blast.AddComponent<SphereCollider>() : Box(blast, Vector3.zero, new Vector3(6, 6, 6), true);
		if (radius > 0) ((SphereCollider)c).radius = radius;
		c.isTrigger = true;
		c.enabled = false;
		return blast;
	}

	static T Prefab<T>(string name) where T : Component
	{
		// Built inactive, so the script does not wake (an Explosion would shrink and recycle itself).
		var go = Hidden(new GameObject(name));
		T c = go.AddComponent<T>();
		Engine.MakePrefab(go).SetActive(true);
		return c;
	}

	static void FieldSet(object target, string field, object value)
	{
		System.Reflection.FieldInfo f = target.GetType().GetField(field);
		if (f != null) f.SetValue(target, value);
	}
}
