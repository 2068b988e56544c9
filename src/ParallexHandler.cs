/*
 * Scrolls a background strip left until its x passes ExitDistance. It then returns the strip to
 * its start position and shows a new random set of its components.
 */
using UnityEngine;

public class ParallexHandler : MonoBehaviour {

	public GameObject[] ParrallexComponents;
	public float MovementSpeed;

	private Vector3 startPosition;
	public float ExitDistance = -1800f;
	// Use this for initialization
	void Start () {
		startPosition = gameObject.transform.position;
		selectComponents ();
	}
	
	// Update is called once per frame
	void Update () {

		if (gameObject.transform.position.x > ExitDistance) {
			transform.Translate (Vector3.left * Time.deltaTime * MovementSpeed);
		} else {
			reset ();		
		}
		
	}

	void selectComponents(){

		// The upper bound is exclusive, so 5 components give 2 to 4 picks. Picks may repeat, so
		// fewer distinct components can end up active.
		int totalComponentsCount = UnityEngine.Random.Range (2, ParrallexComponents.Length);
		for (int i = 0; i < totalComponentsCount; i++) {
			
			int randomComponent = UnityEngine.Random.Range(0, ParrallexComponents.Length);
			
			ParrallexComponents[randomComponent].SetActive(true);
		}
	}

	void reset(){

		for (int i = 0; i < ParrallexComponents.Length; i++) {
			ParrallexComponents[i].SetActive(false);	
		}

		gameObject.transform.position = startPosition;

		selectComponents ();

	}
}
