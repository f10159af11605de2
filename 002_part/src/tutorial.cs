/*
 * Runs a five-page tutorial gated by the stored preference tut. While it is 0 the game is paused
 * and tuto is shown, and each released click on tuto advances i to the next background, which
 * OnGUI draws full screen. Past the fifth page tut becomes 1, which hides tuto and lets TTPlay
 * show its start object.
 */
using UnityEngine;

public class tutorial : MonoBehaviour {
    public GUIStyle tut;
    public Texture2D tut1;
    public Texture2D tut2;
    public Texture2D tut3;
    public Texture2D tut4;
    public Texture2D tut5;
    public GameObject tuto;
    public int i;
    public bool a;
    void Start()
    {
        // A missing key is created as 0, so a first run shows the tutorial.
        if(!PlayerPrefs.HasKey("tut"))
        PlayerPrefs.SetInt("tut", 0);
        a = true;
    }

	void Update () {
        
        // Holding Y wipes every preference, after which tut reads as 0 again.
        if (Input.GetKey(KeyCode.Y))
            PlayerPrefs.DeleteAll();
        RaycastHit hit = new RaycastHit();
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 100))
        {
            if (hit.transform.name == "tuto" && Input.GetMouseButtonUp(0))
                i ++;
        }

        if (PlayerPrefs.GetInt("tut") == 0)
        {
            tuto.active = true;
            a = true;
            Time.timeScale = 0;
            if (i == 0)
                tut.normal.background = tut1;
            if (i == 1)
                tut.normal.background = tut2;
            if (i == 2)
                tut.normal.background = tut3;
            if (i == 3)
                tut.normal.background = tut4;
            if (i == 4)
                tut.normal.background = tut5;
            if (i > 4)
            {
                PlayerPrefs.SetInt("tut", 1);
                a = false;
            }
        }
        else
        {
            tuto.active = false;
            a = false;
        }
        
	}
    void OnGUI()
    {
        if (a)
        {
            GUI.Label(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), "", tut);
        }
    }
}
