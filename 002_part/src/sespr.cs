/*
 * Copies Menu.sound into the static ses each frame and keeps this object across scene loads.
 */
using UnityEngine;

public class sespr : MonoBehaviour{
    public static bool ses;

    void Update()
    {
        ses = Menu.sound;
        DontDestroyOnLoad(gameObject);
    }
}
