/*
 * Holds the level paused behind a start screen until a click or touch is released on the object
 * named tts. That release resumes time, hides bg, plays the music and clears the static touch
 * flag, which also gates the overlay and the Escape exit.
 */
using UnityEngine;

public class TTPlay : MonoBehaviour {
    public static bool touch;
    public Texture2D tscreen;
    public float x;
    public float y;
    public AudioSource muzik;
    public GameObject bg;
    public GameObject tts;

    void Start()
    {
        touch = true;
        Time.timeScale = 0;
        bg.active = true;
    }

    void Update()
    {
        // tts stays inactive while the tutorial preference tut is 0, so the start tap only works
        // once the tutorial is finished.
        if (PlayerPrefs.GetInt("tut") == 0) tts.active = false; else tts.active = true;

        RaycastHit hit = new RaycastHit();
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 100))
        {
            if (touch && hit.transform.name == "tts" && Input.GetMouseButtonUp(0))
            {
                skor.btobj = true;
                tts.collider.enabled = false;
                Time.timeScale = 1;
                bg.active = false;
                touch = false;
                muzik.Play();
            }
        }

        if (touch && Input.GetKey(KeyCode.Escape))
            Application.LoadLevel("Menu");
    }
    void OnGUI()
    {
        if (touch)
        {
            GUI.Label(new Rect(Screen.width * x, Screen.height * y, Screen.width / 1.2f, Screen.height / 1.2f), tscreen);
        }
    }
}
