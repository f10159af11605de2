/*
 * Mirrors two static flags into two bars each frame: Magnet.magnet drives the kirmizi animator
 * bool k and its renderer, and Player.hider drives the mavi bool m and its renderer.
 */
using UnityEngine;

public class progressbar : MonoBehaviour
{
    public Animator mavi;
    public Animator kirmizi;
    public SpriteRenderer mavirenderer;
    public SpriteRenderer kirmizirenderer;
    public bool progressm;
    public bool progressg;

    void Start()
    {
        // Both bars start hidden until the first Update reads the flags.
        kirmizirenderer.enabled = false;
        mavirenderer.enabled = false;
    }
    void Update()
    {
        if (Magnet.magnet)
        {
            kirmizi.SetBool("k", true);
            kirmizirenderer.enabled = true;
        }
        else
        {
            kirmizi.SetBool("k", false);
            kirmizirenderer.enabled = false;
        }

        if (Player.hider)
        {
            mavi.SetBool("m", true);
            mavirenderer.enabled = true;
        }
        else
        {
            mavi.SetBool("m", false);
            mavirenderer.enabled = false;
        }
    }
}
