/*
 * Each frame intersects the mouse ray with a horizontal plane through the turret, turns toward
 * that point at a capped rate, and spawns a bullet at the gun on click.
 */
using UnityEngine;

public class Turret : MonoBehaviour
{
    public Bullet bulletPrefab;
    public Transform gun;

    void Update()
    {
        Plane plane = new Plane(Vector3.up, transform.position);
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        float distance;
        // Raycast returns false when the ray is parallel to the plane or points away from it; then
        // neither rotation nor firing happens that frame.
        if (plane.Raycast(ray, out distance))
        {
            // Rotate the turret towards the mouse position
            Vector3 direction = Vector3.Normalize(ray.GetPoint(distance) - transform.position);
            Quaternion targetRotation = Quaternion.LookRotation(direction);
            // The cap is 360 degrees per second, so at 60 frames per second the turret turns at
            // most 6 degrees per frame.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, 360 * Time.deltaTime);

            // Spawn a bullet if we clicked the mouse button
            if (Input.GetMouseButtonDown(0))
            {
                // Bullet moves along its forward axis, so taking the gun's rotation makes it fly
                // the way the gun points.
                bulletPrefab.Spawn(gun.position, gun.rotation);
            }
        }
    }
}
