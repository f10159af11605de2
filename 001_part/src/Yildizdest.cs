/*
 * Handles a collectible star. When a Player-tagged collider enters its trigger, it sets
 * skor.skortab, raises the shared star total (and the booster count when boosterbool is set) and
 * plays its audio. Its sprite is then hidden from the next Update on. Touching DestroyLineYildiz
 * destroys it.
 */
using System;
using UnityEngine;

[Serializable]
public class Yildizdest : MonoBehaviour
{

    [NonSerialized]
    public static int yildiztoplam;
    [NonSerialized]
    public static int booster = 0;
    [NonSerialized]
    public static bool boosterbool;
    private bool toplandi = false;
    private SpriteRenderer spriteRenderer;

    [NonSerialized]
    public static bool magyildiz = false;

    public void Start()
    {
        spriteRenderer = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
    }

    public void Update()
    {
        if (toplandi)
            spriteRenderer.enabled = false;
    }


    public void OnTriggerEnter(Collider trig)
    {
        if (trig.tag == "Player")
        {

            skor.skortab = true;
            yildiztoplam++;
            if (boosterbool)
                booster++;
            audio.Play();
            toplandi = true;
        }

        if (trig.name == "DestroyLineYildiz")
            Destroy(gameObject);

    }

}
