/*
 * Keeps this object at playera's x and one unit below its y each frame, with z unchanged.
 */
using UnityEngine;

public class tpx : MonoBehaviour {
    public Transform playera;
    void Update()
    {
        Vector3 pos = transform.position;
        pos.x = playera.position.x;
        pos.y = playera.position.y - 1;
        transform.position = pos;
    }
}
