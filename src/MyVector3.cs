/*
 * A serializable x, y, z holder whose V3 property converts to and from a Unity Vector3.
 */
using UnityEngine;

[System.Serializable]
public class MyVector3
{
    public float x, y, z;

    public void Fill(Vector3 v3)
    {
        x = v3.x;
        y = v3.y;
        z = v3.z;
    }

    public Vector3 V3
    {
        get
        {
            // Each read builds a new Vector3, so changing the result does not change these fields.
            return new Vector3(x, y, z);
        }
        set
        {
            Fill(value);
        }
    }
}
