/*
 * Shrinks the object from full scale over duration seconds along an animation curve in a coroutine
 * started on each enable, then calls Recycle on its game object.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public AnimationCurve animationCurve;
    public float duration;

    void OnEnable()
    {
        StartCoroutine(Shrink());
    }

    System.Collections.IEnumerator Shrink()
    {
        // Start with a big explosion
        transform.localScale = Vector3.one;

        float elapsed = 0f;
        // A duration of zero skips the loop and recycles at full scale; otherwise the last frame's
        // scale comes from a curve point just before 1, not exactly 1.
        while (elapsed < duration)
        {
            // Gradually shrink the explosion over a duration
            float scale = 1f - animationCurve.Evaluate(elapsed / duration);
            transform.localScale = new Vector3(scale, scale, scale);

            elapsed += Time.deltaTime;
            yield return null;
        }

        gameObject.Recycle();
    }
}
