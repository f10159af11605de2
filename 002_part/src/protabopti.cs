/*
 * Widens b1 and b2 to an x scale of 1.98 only on an exact 768 by 1024 screen, and checks this once
 * at start.
 */
using UnityEngine;

public class protabopti : MonoBehaviour{
    public Transform b1;
    public Transform b2;
    void Start()
    {
        if (Screen.width == 768 && Screen.height == 1024)
        {
            Vector3 s1 = b1.localScale;
            s1.x = 1.98f;
            b1.localScale = s1;
            Vector3 s2 = b2.localScale;
            s2.x = 1.98f;
            b2.localScale = s2;
        }
       
    }
}
