/*
 * Holds a Stopwatch created in Start; startTime does nothing and stopTime returns 1.
 */
using UnityEngine;
using System.Diagnostics;

public class Timer : MonoBehaviour {

	private Stopwatch stopwatch;
	private double seconds;
	private string time;
	// Use this for initialization
	void Start () {

		stopwatch = new Stopwatch();
	}

	public void startTime()
	{

	}

	public float stopTime()
	{
		return 1.0f;
	}
}
