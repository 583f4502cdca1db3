/*
 * Moves the bullet along its forward axis in a coroutine that starts on enable and stops on
 * disable, then spawns an explosion at its end point and calls Recycle on itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public Explosion explosionPrefab;

    public float shootDistance;
    public float shootSpeed;

    void OnEnable()
    {
        StartCoroutine(Shoot());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    System.Collections.IEnumerator Shoot()
    {
        float travelledDistance = 0f;

        // Distance and position advance by the same step, so the last frame can overshoot:
        // shootDistance 10, speed 20 and deltaTime 0.02 give 0.4 per frame and stop after 25
        // frames.
        while (travelledDistance < shootDistance)
        {
            travelledDistance += shootSpeed * Time.deltaTime;
            transform.position += transform.forward * shootSpeed * Time.deltaTime;
            yield return null;
        }

        // Spawn our explosion where the bullet finished its shoot distance
        explosionPrefab.Spawn(transform.position);

        gameObject.Recycle();
    }
}
