/*
 * Each time it is enabled, shrinks its object from scale 1 by an animation curve over duration
 * seconds, then calls Recycle. A curve value of 0.25 at the midpoint gives scale 0.75.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Explosion: MonoBehaviour
{
    public AnimationCurve animationCurve;

    public float duration;

    private void OnEnable()
    {
        StartCoroutine(Shrink());
    }

    private IEnumerator Shrink()
    {
        transform.localScale = Vector3.one;
        float elapsed = 0f;
        while (elapsed < duration)
        {
            float scale = 1f - animationCurve.Evaluate(elapsed / duration);
            transform.localScale = new Vector3(scale, scale, scale);
            elapsed += Time.deltaTime;
            yield return 0;
        }
        this.Recycle();
    }
}
