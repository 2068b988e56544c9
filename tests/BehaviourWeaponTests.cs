using UnityEngine;
using Xunit;

public class BehaviourWeaponTests
{
	[Fact]
	public void PlacedWeaponsFireAtThePlayerAndPartsWork()
	{
		string prefs = GameRun.Prefs("int GameTutorial 1", "int StoreTutorial 1");
		string output = GameRun.Run("wait 1\ntap btnStore\ntap btnStorePlay\nwait 5\ntap btnBriefingContinue\n"
			+ "spawn WeaponScript 10 0 10\nsend WeaponScript startFiring\nwait 1.1\nshow HealthBar\n"
			+ "spawn EnemyRocketScript 0 1.5 70\nsend EnemyRocketScript followFire 10\n"
			+ "spawn EnemyBigMgBulletScript 20 1 20\nsend EnemyBigMgBulletScript straightFire 7\n"
			+ "spawn ShipRocketScript 0 0 30\nsend ShipRocketScript fire 5 Player\n"
			+ "spawn Turret 0 0 5\nkey Mouse0\nspawn CheckPointGuns 3 0 3\nsend CheckPointGuns HideCheckPointGun\n"
			+ "wait 2\nshow ShipRocketScript\nshow Bullet(Clone)\nshow CheckPointGun1\n"
			+ "spawn ParatrooperDropper 0 0 30\nsend ParatrooperDropper drop\nwait 5\n"
			+ "spawn BodyPartScript 0 0 60\nsend BodyPartScript setDamage 500\n"
			+ "spawn BulletGroundCollision 0 0 20\nwait 1\nshow Body\nshow Boom(Clone)\n", prefs);
		// The machine gunner hits twice (3 each) in its first 1.1 s; the big bullet hits on contact, and a
		// commando's rocket from its spawn line where it bursts, within 1 unit of the player.
		Assert.Contains("HealthBar: position (0, 0, 0) rotation (-0, 0, 0) active True\n  scale (0.94, 1, 1)", output);
		Assert.Contains("Rocket damage : 10", output);
		Assert.Contains("Big Mg damage : 7", output);
		Assert.DoesNotContain("ShipRocketScript: position (0, 0, 30)", output);
		Assert.Contains("Bullet(Clone): position", output);
		Assert.Contains("CheckPointGun1: position (3, 0, 3) rotation (-0, 0, 0) active False", output);
		Assert.Contains("Dropping para units", output);
		// A body part on the nearest enemy hands on the damage that kills it.
		Assert.Contains("> send BodyPartScript setDamage 500\nGA design: Level1:Enemy1", output);
		// The body that falls onto the ground slab is destroyed and its burst made where it landed.
		Assert.Contains("! no object Body", output);
		Assert.Matches("Boom\\(Clone\\): position \\(0, 0\\.[0-9]+, 20\\)", output);
		Assert.DoesNotContain("Exception:", output);
		Assert.DoesNotContain("Error:", output);
	}

	[Fact]
	public void PlacedCanonWaitsItsStartDelay()
	{
		string output = GameRun.Run("wait 1\ntap btnStore\ntap btnStorePlay\nwait 5\ntap btnBriefingContinue\n"
			+ "spawn Canon 0 0 10\nsend Canon setFire Canon\nwait 0.9\nshow HealthBar\nwait 0.2\nshow HealthBar\n", GameRun.Prefs("int GameTutorial 1", "int StoreTutorial 1"));
		// The first hit (2) comes after the cannon's 1 s start delay.
		Assert.Contains("> wait 0.9\n> show HealthBar\nHealthBar: position (0, 0, 0) rotation (-0, 0, 0) active True\n  components", output);
		Assert.Contains("scale (0.98, 1, 1)", output);
	}

	[Fact]
	public void HealthBarStaysAtItsOffset()
	{
		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		var model = new GameObject("model");
		model.AddComponent<MeshRenderer>();
		var bar = new GameObject("Soldier").AddComponent<HealthScript>();
		bar.renderObject = model;
		bar.positionOffset = new Vector2(-14, -30);
		for (int i = 0; i < 30; i++) Engine.Step();
		// Drawn every frame, the bar keeps the offset it was given.
		Assert.Equal(new Vector2(-14, -30), bar.positionOffset);
		cam.SetActive(false);
		bar.gameObject.SetActive(false);
	}
}
