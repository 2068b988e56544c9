/*
 * Shows a loading screen while the "env" scene loads asynchronously, with a progress bar and a
 * percentage text. The screen shows either one random tip or a welcome message.
 */
using UnityEngine;
using System.Collections;

public class SwitchScreenScript : MonoBehaviour
{
	public GameObject emptyProgressBar;
	public TextMesh LoadingText;
	public TextMesh WellComeText;
	AsyncOperation async;
	public GameObject[] infoText;
	// Use this for initialization
	IEnumerator Start()
	{
		// Random.Range with int arguments excludes the upper bound, so the index is always inside
		// infoText.
		int randomInfo = Random.Range(0,infoText.Length);
		infoText[randomInfo].SetActive(true);
		Constants.Current_Scene = Constants.Android_Scene.LOADING;

		// Before the game tutorial has been shown, the welcome text replaces the tip.
		if(!PreferenceManager.getGameTutorialShowin())
		{
			WellComeText.gameObject.SetActive(true);
			infoText[randomInfo].SetActive(false);
		}
		else
		{
			WellComeText.gameObject.SetActive(false);
		}

		// async is assigned before the first yield, so Update can read it from the first frame.
		async = Application.LoadLevelAsync("env");
		yield return async;
	}
	void Update()
	{
		// The bar's x scale equals load progress. A progress of 0.45 gives a scale of 0.45 and the
		// text "45%".
		emptyProgressBar.transform.localScale = new Vector3(async.progress,1,1);
		LoadingText.text = string.Format("{0}%",(int)(async.progress*100));
	}
}
