/*
 * Hides the sprite and plays its audio when a Player-tagged collider enters, and destroys the
 * object only when it reaches DestroyLineYildiz.
 */
using UnityEngine;

public class hidedest : MonoBehaviour {
    SpriteRenderer spriteRenderer;
    void Start()
    {
        spriteRenderer = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
    }
    void OnTriggerEnter(Collider trig)
    {
        if (trig.name == "DestroyLineYildiz")
            Destroy(gameObject);

        if (trig.tag == "Player")
        {
            spriteRenderer.enabled = false;
            audio.Play();
        }
    }

}
