/*
 * Shows this sprite while Player.magnt is true and feeds its material _Cutoff a counter that grows
 * each frame.
 */
using UnityEngine;

public class gucdolmaa : MonoBehaviour {
    public float count;
    public SpriteRenderer Rend;
    void Start()
    {
        Rend = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
    }
    void Update()
    {
            gameObject.renderer.material.SetFloat("_Cutoff", count);
            if (Player.magnt)
            {
                count += 0.00164f;
                Rend.enabled = true;
            }
            else
            {
                // Leaving the state resets the counter to 0.01, so each new display restarts from
                // that value.
                count = 0.01f;
                Rend.enabled = false;
            }
    }
}
