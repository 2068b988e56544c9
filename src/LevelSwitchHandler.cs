using UnityEngine;

/// <summary>
/// Starts the level when the gameplay scene starts and ends it when a mission goal is met: the
/// timer, a kill target or, through EnemySpawnManager.OnLevelCompleted, the end of the wave.
/// </summary>
public class LevelSwitchHandler : MonoBehaviour
{
	public PlayerScript player;
	/// <summary>
	/// Where the player is put at the start; moveplayer also switches its object on.
	/// </summary>
	public Transform moveTransform;
	public MoveHeli heli;

	void OnEnable()
	{
		EnemySpawnManager.OnLevelCompleted += OnLevelComplete;
	}

	void OnDisable()
	{
		EnemySpawnManager.OnLevelCompleted -= OnLevelComplete;
	}

	/// <summary>
	/// Called first thing by MouseLook.Start. Counters left by a level that was quit through the
	/// pause menu are cleared before the player's own spawner is handed over and started.
	/// </summary>
	public void startMovement()
	{
		Constants.reset();
		player.moveplayer(moveTransform, player.spawnManager);
		player.directStart();
	}

	/// <summary>
	/// Stops the spawner and clears the enemies left, flies the heli off, lowers the guns and
	/// shows the level complete screen last, once the rest has stopped.
	/// </summary>
	public void OnLevelComplete()
	{
		Debug.Log("Level Complete");
		Constants.hasGameplayStopped = true;
		player.spawnManager.killSpawning();
		player.spawnManager.recycleAllEnemies();
		heli.onLevelComplete();
		player.hideGuns();
		Methods.playSound(player.completeSound);
		player.hudScript.lvlComplete();
	}
}
