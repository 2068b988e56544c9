// The start's `spawn TYPE` set-ups for sea life and aircraft: the children, tags, names and links each
// behaviour looks up when a level designer places it.
using UnityEngine;

public static partial class Scenes
{
	static void SpawnSeaAir()
	{
		// A shark (and each shark kind, placed on one): the body collider whose size the circling
		// uses, and the jaws, fins and tail that animate.
		System.Action<GameObject> shark = go => {
			go.AddComponent<BoxCollider>().size = new Vector3(1, 1, 3);
			go.AddComponent<SharkMovement>();
			Add<OpenMouthUpperJaw>("UpperJaw", go.transform);
			Add<OpenMouthLowerJaw>("LowerJaw", go.transform);
			Add<SideFinRotation>("LeftFin", go.transform);
			Add<SideFinRotation>("RightFin", go.transform);
			Add<TailOscillation>("Tail", go.transform).transform.localPosition = new Vector3(0, 0, -1.5f);
		};
		foreach (string kind in new[] { "SharkMovement", "BaseSharkScript", "BlackSharkScript", "BossSharkScript", "GraySharkScript", "GreenSharkScript", "OrangeSharkScript" })
			Commands.SpawnSetups[kind] = shark;

		// The zombie walks on its own agent and animates its own clips; the player's shot finds it
		// by tag and collider.
		Commands.SpawnSetups["Zombie"] = go => {
			go.tag = "Zombie";
			go.AddComponent<BoxCollider>().center = new Vector3(0, 1, 0);
			go.AddComponent<Animation>();
			var zombie = go.AddComponent<Zombie>();
			zombie.navAgent = go.AddComponent<NavMeshAgent>();
			zombie.animHandler = go.AddComponent<ZombieAnimationHandler>();
		};
		Commands.SpawnSetups["ZombieAnimationHandler"] = go => go.AddComponent<Animation>();

		// The plane circles the object tagged Cube (made at the spawn point if the scene has none),
		// starting its radius away.
		Commands.SpawnSetups["PlaneAroundScript"] = go => {
			if (GameObject.FindWithTag("Cube") == null) Obj("Cube", null, "Cube").transform.position = go.transform.position;
			go.transform.position += Vector3.right * 2;
		};

		// Three models, each with the renderer the health bar follows.
		Commands.SpawnSetups["PlaneModelSeletion"] = go => {
			var pick = go.AddComponent<PlaneModelSeletion>();
			pick.healthScript = go.AddComponent<HealthScript>();
			pick.Models = new GameObject[3];
			pick.renderModels = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				pick.Models[i] = Obj("Model" + (i + 1), go.transform);
				pick.renderModels[i] = Obj("Body" + (i + 1), pick.Models[i].transform, null, typeof(MeshRenderer));
			}
		};

		// The path's points, ahead of the spawn point and out of the plane's hierarchy.
		Commands.SpawnSetups["F22Script"] = go => {
			var f22 = go.AddComponent<F22Script>();
			f22.WayPoints = new Transform[3];
			for (int i = 0; i < 3; i++)
				(f22.WayPoints[i] = Obj("F22Point" + (i + 1)).transform).position = go.transform.position + new Vector3(20 * (i % 2), 0, 50 * i);
		};

		// The bomber drops the level's air-strike bombs when anything enters its trigger, a column
		// from the plane down to the ground.
		Commands.SpawnSetups["DropBomb"] = go => {
			float height = go.transform.position.y;
			Box(go, new Vector3(0, -height / 2, 0), new Vector3(10, height, 10), true);
			var drop = go.AddComponent<DropBomb>();
			drop.AirParent = (AirStrikeScript)Object.FindObjectOfType(typeof(AirStrikeScript));
			drop.bombPrefab = drop.AirParent.bombPrefab;
		};
	}
}
