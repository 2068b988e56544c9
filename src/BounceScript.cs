/*
 * Moves the object up and down in local space. Awake starts bounceRoutine. Each frame it adds
 * gravity to the velocity vY, caps the fall at maxGravity, and relaunches at bounceForce once
 * local y is at or below startY. lerpBounceRoutine is a separate eased motion between 0 and
 * targetPos, driven by fromY, toY, isGoingDown and currentTime.
 */
using UnityEngine;
using System.Collections;

public class BounceScript : MonoBehaviour {

    public float gravityStep;
    public float maxGravity;
    public float bounceForce;
    protected float startY;
    protected float vY;
    protected float gVal;

    public float lerpTime;
    protected float currentTime;
    protected float targetPos = 40;
    protected bool isGoingDown;

    private float fromY;
    private float toY;

    void Awake()
    {
        startY = 0;

        fromY = 0;
        toY = targetPos;

        StartCoroutine(bounceRoutine());
    }
	
    IEnumerator lerpBounceRoutine()
    {
        float t=0;

        yield return new WaitForSeconds(2);

        while (true)
        {
            currentTime += Time.deltaTime;
            if (currentTime >= lerpTime)
            {
                currentTime = lerpTime;
            }

            t = currentTime / lerpTime;
            // Sine ease-out: halfway through lerpTime, t is sin(π/4) ≈ 0.71, so the object has
            // already covered about 71% of the leg.
            t = Mathf.Sin(t * Mathf.PI * 0.5f);

            transform.setLocalY(Mathf.Lerp(fromY, toY, t));

            if (isGoingDown)
            {
                // Exact float comparison works because the eased value is clamped to 1, which
                // gives exactly toY.
                if (transform.localPosition.y == 0)
                {
                    isGoingDown = false;
                    fromY = 0;
                    toY = targetPos;
                    currentTime = 0;
                }
            }
            else
            {
                if (transform.localPosition.y == 40)
                {
                    isGoingDown = true;
                    fromY = targetPos;
                    toY = 0;
                    currentTime = 0;
                }
            }

            yield return null;
        }
    }

    IEnumerator bounceRoutine()
    {
        while (true)
        {
            yield return null;

            // Gravity per step uses the fixed timestep, not the frame time: gravityStep 10 with
            // fixedDeltaTime 0.02 removes 0.2 from vY every frame.
            gVal = gravityStep * Time.fixedDeltaTime;

            vY -= gVal;

            if (vY <= -maxGravity)
            {
                vY = -maxGravity;
            }

            // The relaunch comes after gravity, so on the frame the object is at or below startY
            // it moves up by the full bounceForce.
            if (transform.localPosition.y <= startY)
            {
                vY = bounceForce;
            }

            // vY is applied as a per-frame displacement, so a bounceForce of 1 lifts the object
            // one unit on the bounce frame.
            transform.addToLocalY(vY);
            
        }

    }
	
}
