/*
 * Keeps this camera 10 units above playert each frame, leaving its x and z unchanged.
 */
using UnityEngine;

public class camera : MonoBehaviour {
    public Transform playert;
    void Update()
    {
        Vector3 pos = transform.position;
        pos.y = playert.position.y + 10;
        transform.position = pos;
    }
}
