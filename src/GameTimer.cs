/*
 * Counts a level's time and shows it as mm:ss on an optional TextMesh. setTimer stores the length,
 * and startTimer runs reverseTimerRoutine by name so stopTimer can halt it. pauseTimer and
 * resumeTimer freeze the count by flag while the coroutine keeps yielding each frame. When the
 * count runs out, timerOver marks gameplay stopped and hands off to switchHandler.OnLevelComplete.
 */
using UnityEngine;
using System.Collections;

public class GameTimer : MonoBehaviour {

    public TextMesh txtTime;

    protected float levelTime;
    protected float currentTime;
    protected bool isPaused;

    public LevelSwitchHandler switchHandler;

    private HudScript hud;

    void Awake()
    {
        hud = Constants.getHud();
    }

    public void setTimer(float pLevelTime)
    {
        levelTime = pLevelTime;

        if (txtTime != null)
        {
            txtTime.text = formattedTime();
        }
    }

    public void startTimer()
    {
        StartCoroutine("reverseTimerRoutine");
    }

    public void stopTimer()
    {
        StopCoroutine("reverseTimerRoutine");
    }

    public void pauseTimer()
    {
        isPaused = true;
    }

    public void resumeTimer()
    {
        isPaused = false;
    }

    public void timerOver()
    {
		Constants.hasGameplayStopped = true;
		
        switchHandler.OnLevelComplete();
    }

    IEnumerator simpleTimerRoutine()
    {
        while (currentTime < levelTime)
        {
            if (!isPaused)
            {
                currentTime += Time.deltaTime;

                if (txtTime != null)
                {
                    txtTime.text = formattedTime();
                }
                
            }
            
            yield return null;
        }

        
        timerOver();

    }

    IEnumerator reverseTimerRoutine()
    {
        currentTime = levelTime;
        // Runs until the count drops below zero, so the last frame can leave currentTime slightly
        // negative, such as -0.01, which formattedTime truncates to 00:00.
        while (currentTime >= 0f)
        {
            if (!isPaused)
            {
                currentTime -= Time.deltaTime;

                if (txtTime != null)
                {
                    txtTime.text = formattedTime();
                }

            }

            yield return null;
        }


        timerOver();

    }

    public string formattedTime()
    {
        // The cast truncates currentTime before dividing: 125.7 becomes 125, giving 2 minutes and
        // 5 seconds, shown as 02:05.
        int minutes = (int) currentTime / 60;
        int seconds = (int) currentTime % 60;
        string fseconds = (seconds < 10 ? "0" : string.Empty) + seconds;
        string fminutes = (minutes < 10 ? "0" : string.Empty) + minutes;
       
        return fminutes + ":" + fseconds;
    }
}
