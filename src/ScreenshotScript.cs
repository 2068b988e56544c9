using UnityEngine;

/// <summary>
/// Each Space press writes a new numbered file; count restarts at 0 every run, so older files get
/// overwritten.
/// </summary>
public class ScreenshotScript : MonoBehaviour
{
	private int count;
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Space))
			Application.CaptureScreenshot ("screenshot" + (count++) + ".png");
	}
}
