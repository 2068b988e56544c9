/*
 * Mission briefing panel. When enabled, it shows the description object matching
 * Constants.currentMissionType and fills in its numbers. onYes resumes the game, reports the aim
 * to the HUD, starts the countdown for timed missions and hides the panel.
 */
using UnityEngine;

public class TotalUnitsScript : MonoBehaviour
{

	public HudScript hud;
	
    public GameObject NUnitMode;
    public GameObject TUnitMode;
	public GameObject TimeMode;
    public TextMesh totalTime;

    public TextMesh totalEnemies;
    public GameObject cam;
    
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
        
	}

	void OnEnable()
	{
        
		descriptionTexts();
	}

	void onYes()
	{
        Methods.resumeGame();
	
		hud.OnAimComplete();
		
		if (Constants.currentMissionType == Constants.MissionType.Timed)
		{
			hud.timerScript.startTimer();
		}
        gameObject.SetActive(false);
	}
	
	void ontweenDone()
	{
		gameObject.SetActive(false);
	}

	void descriptionTexts()
	{
        switch (Constants.currentMissionType)
        {
            case Constants.MissionType.KillTUnit:
                TimeMode.SetActive(false);
                NUnitMode.SetActive(false);
                TUnitMode.SetActive(true);
                break;
            case Constants.MissionType.KillNUnits:
                TimeMode.SetActive(false);
                NUnitMode.SetActive(true);
                TUnitMode.SetActive(false);
                // The enemy count is read when the panel opens, so it shows the value at that
                // moment.
                totalEnemies.text = LMC.g_enemyUnitsRemaining.ToString();
                break;
            case Constants.MissionType.Timed:
                TimeMode.SetActive(true);
                NUnitMode.SetActive(false);
                TUnitMode.SetActive(false);
				// The timer gets one extra second: with a 60 second level it counts down from 61,
				// so after the first frame it still shows 01:00 and the count lasts about 61
				// seconds.
				hud.timerScript.setTimer(Constants.getLevelTime() + 1f);
                totalTime.text = Constants.getLevelTime() +" Seconds";
                break;
            case Constants.MissionType.PointAtoB:
                break;
        }
	}
}
