using UnityEngine;
public class CameraShake : MonoBehaviour
{
	public Transform camTransform;
	
	// How long the object should shake for.
	public float shake;
	
	// Amplitude of the shake. A larger value shakes the camera harder.
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1f;
	public float shakeCounter;
	private Vector3 originalPos;



	
	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	
	public void shakeCamera()
	{
		// Restarts rather than extends the shake. It lasts shake / decreaseFactor seconds, e.g.
		// 0.5 / 2 = 0.25 s.
		shakeCounter = shake;
	}

	void OnEnable()
	{
		shakeCounter = 0;
		// Rest position is captured on enable. Every frame the camera is set to it or to an offset
		// from it, so other moves of camTransform are overwritten.
		originalPos = camTransform.localPosition;
	}

	void Update()
	{

		if (shakeCounter > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

			shakeCounter -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shakeCounter = 0f;
			camTransform.localPosition = originalPos;
		}

	}

}
