using UnityEngine;

/// <summary>
/// The one end screen for a completed and a failed level; Constants.isGameOver says which.
/// HudScript shows it, so it starts hidden, as does the top bar it brings up. On a completed level
/// it pays the kill and stage bonus into cash, awards XP and advances the level before the
/// per-level counters are reset.
/// </summary>
public class LevelCompleteFailScript : MonoBehaviour
{
	public GameObject completeItems;
	public GameObject failItems;
	public TextMesh txtKillBonus, txtStageBonus, txtTotalCash, txtXp;
	public RateUsScript rateUs;
	public GameObject topBar;

	void OnEnable()
	{
		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
		completeItems.SetActive(!Constants.isGameOver);
		failItems.SetActive(Constants.isGameOver);
		if (!Constants.isGameOver)
		{
			onLevelComplete();
		}
		// The top bar comes on over the end screen once the level has paid out, so it reads the new counts.
		topBar.SetActive(true);
		Constants.reset();
	}

	private void onLevelComplete()
	{
		int level = PreferenceManager.getLevelNumber();
		Debug.Log("Level " + level + " complete");

		// A boss level ends only when its boss dies, so completing one counts a boss kill.
		bool bossLevel = new AsLevelManager(level).IsBossLevel();
		if (bossLevel)
		{
			PreferenceManager.IncBossKills();
		}

		// Stage bonus, like EnemySpawnManager.calculateStageCompletionCash: per kill
		// BONUS_LEVEL_COMPLETION (BONUS_BOSS_LEVEL on a boss level) and per health point left
		// BONUS_GOOD_HEALTH. 26 kills with 80 health give 26*2 + 80*2 = 212.
		int killRate = bossLevel ? STATCONSTANTS.BONUS_BOSS_LEVEL : STATCONSTANTS.BONUS_LEVEL_COMPLETION;
		int health = (int)Constants.getHud().player.getHealth();
		Constants.stageBonus = Constants.total_kill * killRate + health * STATCONSTANTS.BONUS_GOOD_HEALTH;
		Constants.currentCash = Constants.killBonus + Constants.stageBonus;
		PreferenceManager.incrementPlayerCash(Constants.currentCash);

		// Headshot kills earn the headshot XP, the other kills the simple XP. Each level gained
		// also gives a coin.
		int xpBefore = PreferenceManager.getPlayerXP();
		STATCONSTANTS.calculateAndSaveXp(Constants.total_kill - Constants.HeadShots, Constants.HeadShots);
		while (STATCONSTANTS.updateXpLevel())
		{
			Constants.currentCoin++;
		}

		Methods.UpdateText(txtKillBonus, Constants.killBonus.ToString());
		Methods.UpdateText(txtStageBonus, Constants.stageBonus.ToString());
		Methods.UpdateText(txtTotalCash, Constants.currentCash.ToString());
		Methods.UpdateText(txtXp, (PreferenceManager.getPlayerXP() - xpBefore).ToString());

		PreferenceManager.setLevelNumber(level + 1);
		// getMissionType alternates with this counter.
		PreferenceManager.MissionTypeCounter++;

		Constants.RATEUS_COUNTER++;
		if (Constants.RATEUS_COUNTER >= Constants.SHOW_RATEUS_VALUE && !PreferenceManager.HasRatedUs)
		{
			Constants.RATEUS_COUNTER = 0;
			rateUs.gameObject.SetActive(true);
		}

		AdManager.ShowPHContent(AdManager.PH_LEVELCOMPLETE);
		AdManager.ShowAdmobInterstitial();
	}

	/// <summary>
	/// Next goes to the store of this scene; its Play loads the next level.
	/// </summary>
	public void OnNextPressed()
	{
		Constants.fromLevelComplete = true;
		HudScript hud = Constants.getHud();
		hud.disableLvlComplete();
		hud.showStore();
	}

	public void OnRetryPressed()
	{
		Constants.Current_Scene = Constants.Android_Scene.LOADING;
		Application.LoadLevel(Constants.SceneName.Loading);
	}

	public void OnMenuPressed()
	{
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		Application.LoadLevel(Constants.SceneName.Menu);
	}
}
