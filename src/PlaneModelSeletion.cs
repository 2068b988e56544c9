/*
 * Each time it is enabled, shows one randomly chosen model and gives the matching renderModels
 * entry to the health script, so the two arrays must line up index for index.
 */
using UnityEngine;
using System;

public class PlaneModelSeletion : MonoBehaviour {


	//heli details
	public GameObject[] Models;
	public GameObject[] renderModels;
	public HealthScript healthScript;

	// Use this for initialization
	void OnEnable () {
		DisableAll ();

		int randomSelect;
		var rnd = new System.Random();
		randomSelect = rnd.Next(0, Models.Length);
		Models [randomSelect].SetActive(true);

		healthScript.renderObject = renderModels [randomSelect];
	}
	

	void DisableAll(){
		for (int i = 0; i < Models.Length; i++) {
			
			Models[i].SetActive(false);
		}
	}
}
