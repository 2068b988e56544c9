/*
 * Launches a fire particle: sets its texture, aims it, moves it forward every frame and shrinks it
 * to zero over recycleTime, then recycles it.
 */
using System.Collections;
using UnityEngine;

public class FireEffectParticleScript : MonoBehaviour
{
	public float recycleTime;

	public float movementSpeed;

	public Material currentMaterial;

	public Texture[] fireTextures;

	public void fire ( Vector3 angle, int matId )
	{
		// matId is 1-based, so matId 1 selects fireTextures[0].
		currentMaterial.mainTexture = fireTextures[matId - 1];
		transform.eulerAngles = angle;
		StartCoroutine(fireCoroutine());
		// Resetting to full scale before the tween starts lets a reused particle shrink from size
		// one again.
		transform.localScale = Vector3.one;
		LeanTween.scale(gameObject, Vector3.zero, recycleTime).setOnComplete(OnScaleComplete);
	}

	private void OnScaleComplete ()
	{
		this.Recycle();
	}

	private IEnumerator fireCoroutine ()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			// Speed is scaled by frame time, so the particle covers movementSpeed units per
			// second.
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}
}
