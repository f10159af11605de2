/*
 * Shows this sprite while Player.hider is true and drives its material _Cutoff from a per-frame
 * counter.
 */
using UnityEngine;

public class gucdolma : MonoBehaviour {
    public float count;
    public SpriteRenderer Rend;
    void Start()
    {
        Rend = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
    }
    void Update()
    {
            gameObject.renderer.material.SetFloat("_Cutoff", count);
            if (Player.hider)
            {
                // The counter grows per frame, so 100 frames after a reset it is 0.01 + 0.164 =
                // 0.174.
                count += 0.00164f;
                Rend.enabled = true;
            }
            else
            {
                count = 0.01f;
                Rend.enabled = false;
            }
    }
}
