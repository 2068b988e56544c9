// The start's `spawn TYPE` set-ups for weapons and parts: the children, tags, names and links each
// behaviour looks up when a level designer places it.
using UnityEngine;

public static partial class Scenes
{
	static void SpawnWeapons()
	{
		var s = Commands.SpawnSetups;
		// A gun that fires bullets from its muzzle and hits the player on each shot once set firing.
		s["Canon"] = go =>
		{
			var canon = go.AddComponent<Canon>();
			go.transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform.position);
			canon.muzzleEffect = Obj("muzzleEffect", go.transform);
			canon.muzzleEffect.transform.localPosition = new Vector3(0, 1, 1);
			canon.bulletPrefab = WeaponBullet();
			canon.mBulletDamage = 2;
			canon.rateOfFire = 0.5f;
		};
		// A machine gunner: the model it animates and the muzzle; it turns itself toward the player.
		s["WeaponScript"] = go =>
		{
			var w = go.AddComponent<WeaponScript>();
			w.animScript = Obj("model", go.transform, null, typeof(Animator)).AddComponent<SoldierAnimScript>();
			w.fireTransform = Obj("fireTransform", go.transform).transform;
			w.rotateObject = go;
			w.rotateY = true;
			w.startFireDistance = 30;
			w.damage = 3;
			w.shotsPerRound = 3;
			w.fireRate = 0.5f;
			w.coolDownTime = 2;
		};
		s["ShipFireScript"] = go =>
		{
			var ship = go.AddComponent<ShipFireScript>();
			ship.Muzzle = Hidden(Obj("Muzzle", go.transform));
			ship.fireRate = 1.5f;
		};
		s["ShipRocketScript"] = go => go.AddComponent<ShipRocketScript>().movementSpeed = 10;
		s["RocketScript"] = go => go.AddComponent<RocketScript>().movementSpeed = 10;
		// The projectiles: a trigger the player's collider meets, the mesh, thrust and blast.
		s["EnemyRocketScript"] = go =>
		{
			var r = go.AddComponent<EnemyRocketScript>();
			r.meshRenderer = Projectile(go);
			r.blast = Obj("blast", go.transform).AddComponent<ParticleSystem>();
			r.thrust = Obj("thrust", go.transform).AddComponent<ParticleSystem>();
			r.rotationSpeed = 5;
			r.movementSpeed = 20;
			r.blastTime = 1;
		};
		s["EnemyBigMgBulletScript"] = go =>
		{
			var b = go.AddComponent<EnemyBigMgBulletScript>();
			b.meshRenderer = Projectile(go);
			b.blast = Obj("blast", go.transform).AddComponent<ParticleEmitter>();
			b.thrust = Obj("thrust", go.transform).AddComponent<ParticleSystem>();
			b.rotationSpeed = 5;
			b.movementSpeed = 20;
			b.blastTime = 1;
		};
		s["FireEffectParticleScript"] = go =>
		{
			var f = go.AddComponent<FireEffectParticleScript>();
			f.fireTextures = new Texture[] { new Texture2D { name = "fire1" }, new Texture2D { name = "fire2" } };
			f.recycleTime = 2;
			f.movementSpeed = 5;
		};
		// A turret aimed by the mouse over the main camera; a click fires from its gun.
		s["Turret"] = go =>
		{
			var t = go.AddComponent<Turret>();
			t.gun = Obj("gun", go.transform).transform;
			t.gun.localPosition = new Vector3(0, 0, 1);
			t.bulletPrefab = WeaponBullet();
		};
		s["CheckPointGuns"] = go =>
		{
			var c = go.AddComponent<CheckPointGuns>();
			for (int i = 1; i <= 5; i++) FieldSet(c, "Gun" + i, Obj("CheckPointGun" + i, go.transform));
		};
		s["ObraTiaGunScript"] = go =>
		{
			go.AddComponent<AudioSource>();
			go.AddComponent<Animation>();
			go.AddComponent<ObraTiaGunScript>().Muzzle = Hidden(Obj("Muzzle", go.transform));
		};
		s["GunAnimScript"] = go =>
		{
			var g = go.AddComponent<GunAnimScript>();
			g.Gun1Parent = Obj("Gun1Parent", go.transform);
			g.Gun2Parent = Obj("Gun2Parent", go.transform);
			g.Gun2Parent.transform.localPosition = new Vector3(0, 0, 1.9f);
		};
		// A soldier model and a body part go on the nearest enemy of the level: the model's fire
		// event flashes that enemy's muzzle, the part hands its damage to that enemy.
		s["SoldierAnimScript"] = go =>
		{
			go.AddComponent<Animator>();
			go.AddComponent<SoldierAnimScript>().enemy = OnNearestEnemy(go);
		};
		// A health bar drawn over the model's renderer.
		s["HealthScript"] = go => go.AddComponent<HealthScript>().renderObject = Obj("model", go.transform, null, typeof(MeshRenderer));
		s["BodyPartScript"] = go => go.AddComponent<BodyPartScript>().enemy = OnNearestEnemy(go);
		// Where the paratroopers start (p1..p5, up in the air) and land (p1..p5 on the ground).
		s["ParatrooperDropper"] = go =>
		{
			var d = go.AddComponent<ParatrooperDropper>();
			d.dropInitialPointParent = Obj("dropInitialPointParent", go.transform);
			d.dropTargetPointParent = Obj("dropTargetPointParent", go.transform);
			for (int i = 1; i <= 5; i++)
			{
				Obj("p" + i, d.dropInitialPointParent.transform).transform.localPosition = new Vector3(4 * i - 12, 40, 0);
				Obj("p" + i, d.dropTargetPointParent.transform).transform.localPosition = new Vector3(4 * i - 12, 0, 0);
			}
		};
		s["DummyEnemy"] = go => Box(go, new Vector3(0, 1, 0), new Vector3(1, 2, 1), true);
		// A ground slab with its burst, and a body 3 units over it that falls onto it.
		s["BulletGroundCollision"] = go =>
		{
			Box(go, new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10), false);
			go.AddComponent<BulletGroundCollision>().particleBoom = Engine.MakePrefab(Obj("Boom", null, null, typeof(ParticleSystem)));
			GameObject body = Obj("Body", null, null, typeof(Rigidbody));
			Box(body, Vector3.zero, Vector3.one, false);
			body.transform.position = go.transform.position + new Vector3(0, 3, 0);
		};
	}

	/// <summary>Puts the object under the active enemy nearest to it (none: left to the linker).</summary>
	static EnemyScript OnNearestEnemy(GameObject go)
	{
		EnemyScript nearest = null;
		foreach (EnemyScript e in Object.FindObjectsOfType(typeof(EnemyScript)))
			if (nearest == null || Vector3.Distance(e.transform.position, go.transform.position) < Vector3.Distance(nearest.transform.position, go.transform.position)) nearest = e;
		if (nearest != null) go.transform.SetParent(nearest.transform, true);
		return nearest;
	}

	static MeshRenderer Projectile(GameObject go)
	{
		Box(go, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f), true);
		return go.AddComponent<MeshRenderer>();
	}

	/// <summary>A bullet prefab with its explosion.</summary>
	static Bullet WeaponBullet()
	{
		Bullet b = Prefab<Bullet>("Bullet");
		Box(b.gameObject, Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f), true);
		b.explosionPrefab = Prefab<Explosion>("Explosion");
		b.explosionPrefab.duration = 0.5f;
		b.explosionPrefab.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		return b;
	}
}
