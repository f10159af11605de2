/*
 * Runs a main menu drawn with immediate-mode GUI. Update turns mouse clicks into flag changes by
 * raycasting against colliders, which it tells apart by their transform names. It then moves float
 * positions a fixed step each frame. OnGUI draws textures at those positions, scaled as fractions
 * of the screen size. The flags secim (rocket selection), highscore and options decide which
 * elements slide on or off screen. PlayerPrefs holds the star count, unlock flags, sound setting
 * and high scores, and Start must run first so the unlock and sound keys exist.
 */
using UnityEngine;
using System;

[Serializable]
public class Menu : MonoBehaviour
{

    /// <summary>
    /// All x/y fields are fractions of Screen.width and Screen.height that OnGUI multiplies out.
    /// For example, playy 0.44 puts the play texture's top at 44% of the screen height, and values
    /// above 1 or below 0 place it off screen.
    /// </summary>
    public float playx;
    public float playy;
    public float exitx;
    public float exity;

    public float bulutx;
    public float buluty;
    public float roketx;
    public float rokety;
    public float dumanx;
    public float dumany;
    public float crx;
    public float cry;
    public float playmenuy;
    public float sosyalx;
    public float sosyaly;

    public float highscorex;
    public float highscorey;
    public float optionsx;
    public float optionsy;
    public float opx;
    public float opy;
    public float higx;
    public float higy;
    public float hy;
    public float hy1;
    public float hy2;
    public float hy3;
    public float hy4;
    public float hx;
    public float hx1;
    public float hx2;
    public float hx3;
    public float hx4;

    public float soundy;

    public GUIStyle HighScore;
    public GUIStyle HighScores;
    /// <summary>
    /// Static, so every Menu instance shares it; it mirrors the stored "sound" key and is rewritten
    /// whenever the sound button is released.
    /// </summary>
    [NonSerialized]
    public static bool sound;

    public bool highscore = false;

    public bool options = false;

    /// <summary>
    /// True from a mouse-down on a button until any mouse-up. While it is set, button y positions
    /// are not eased back and the next/back x offsets are not reset, which holds the pressed look.
    /// </summary>
    public bool basili;

    /// <summary>
    /// True while the rocket selection panel is open; it drives the large slide animation in
    /// Update.
    /// </summary>
    public bool secim;

    public bool locked;


    public GameObject py;
    public GameObject hs;
    public GameObject op;
    public GameObject so;
    public GameObject ex;
    public GameObject sosyalgm;
    public GameObject secimgm;
    public AudioSource btn;

    public float oldWidth;
    public float oldHeight;
    public float fontSize;
    public float Ratio;

    public GUIStyle girisarkaplan;
    public GUIStyle girisarkaplan1;
    public float gy;
    public float g1y;


    public Texture2D play;
    public Texture2D exit;
    public Texture2D high;
    public Texture2D option;
    public Texture2D Sound;
    public Texture2D soundon;
    public Texture2D soundoff;
    public Texture2D duman;
    public Texture2D bulut;
    public Texture2D crazyrocket;
    public Texture2D sosyal;
    public Texture2D roket;
    public Texture2D cr40;
    public Texture2D cr80;
    public Texture2D cr80k;
    public Texture2D cr120;
    public Texture2D cr120k;
    public Texture2D roketler;
    public float rokx;
    public float roky;


    public Texture2D next;
    public float nextx;
    public float nexty;
    public Texture2D back;
    public float backx;
    public float backy;
    public Texture2D unlockto;
    public Texture2D unlockto1;
    public Texture2D select;
    public Texture2D su;
    public float sux;
    public float suy;
    public float suek;

    /// <summary>
    /// Index of the previewed rocket, kept in 0..2 by the wraparound in the Next and Prev handlers.
    /// </summary>
    public int croket;
    public bool unlock1;
    public bool unlock2;
    public bool s1;
    public bool s2;


    public Texture2D Achievement;
    public Texture2D LeaderBoard;
    public float alx;
    public float acy;
    public float leady;

    /// <summary>
    /// Missing unlock and sound keys are created as 0, so the reads in Update always find a stored
    /// value; the sound toggle starts from the saved "sound".
    /// </summary>
    public void Start()
    {
        secim = false;
        if (!PlayerPrefs.HasKey("u1"))
            PlayerPrefs.SetInt("u1", 0);
        if (!PlayerPrefs.HasKey("u2"))
            PlayerPrefs.SetInt("u2", 0);

        if (!PlayerPrefs.HasKey("sound"))
            PlayerPrefs.SetInt("sound", 0);
        sound = PlayerPrefs.GetInt("sound") == 1;
    }

    public void Update()
    {

        // Unlocks are earned from the stored "star" count, at 35 for u1 and 70 for u2. Nothing
        // here sets them back to 0, so an unlock persists even if the star count later drops.
        if (PlayerPrefs.GetInt("u1") == 0 && PlayerPrefs.GetInt("star") >= 35)
            PlayerPrefs.SetInt("u1", 1);

        if (PlayerPrefs.GetInt("u2") == 0 && PlayerPrefs.GetInt("star") >= 70)
            PlayerPrefs.SetInt("u2", 1);

        // The unlock fields are only ever set true, never false, in this class.
        if (PlayerPrefs.GetInt("u1") == 1)
            unlock1 = true;

        if (PlayerPrefs.GetInt("u2") == 1)
            unlock2 = true;

        print(unlock1 + "u2" + unlock2);

        // Font size is recomputed only when the resolution changes. Since oldWidth starts at 0,
        // the first frame always computes it. For example, 800x480 with Ratio 20 gives min(800,
        // 480/20) = 24.
        if (oldWidth != Screen.width || oldHeight != Screen.height)
        {
            oldWidth = Screen.width;
            oldHeight = Screen.height;
            fontSize = Mathf.Min(Screen.width, Screen.height / Ratio);

        }
        // Button handling only happens while the cursor ray hits a collider within 100 units.
        // Actions fire on mouse-up, and mouse-down only sets the pressed offset and basili.
        RaycastHit hit = new RaycastHit();
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 100))
        {

            if (Input.GetMouseButtonUp(0) && hit.transform.name == "Play")
            {

                secim = true;
                btn.Play();

            }

            if (Input.GetMouseButtonDown(0) && hit.transform.name == "Play")
            {
                // This is the pressed offset. The easing further down stops at 0.44 and is skipped
                // while basili is true, so the button stays here until release.
                playy = 0.441f;
                basili = true;
            }

            if (Input.GetMouseButtonDown(0) && hit.transform.name == "Exit")
            {
                exity = 0.77f;
                basili = true;
                print("exit");


            }

            // Exit quits on release; the click sound is started after Quit is requested.
            if (Input.GetMouseButtonUp(0) && hit.transform.name == "Exit")
            {
                Application.Quit();
                btn.Play();
            }
            if (Input.GetMouseButtonUp(0) && hit.transform.name == "HighScore")
            {
                highscore = true;
                btn.Play();
            }

            if (Input.GetMouseButtonDown(0) && hit.transform.name == "HighScore")
            {

                higy = 0.561f;
                basili = true;

            }
            if (Input.GetMouseButtonUp(0) && hit.transform.name == "Options")
            {
                options = true;
                btn.Play();
            }

            if (Input.GetMouseButtonDown(0) && hit.transform.name == "Options")
            {

                opy = 0.671f;
                basili = true;

            }

            // Flips the shared sound flag and saves it, so the icon choice below and the next
            // Start see the new value.
            if (Input.GetMouseButtonUp(0) && hit.transform.name == "sound")
            {

                if (!sound)
                {
                    sound = true;
                    PlayerPrefs.SetInt("sound", 1);
                }
                else
                {
                    sound = false;
                    PlayerPrefs.SetInt("sound", 0);
                }

                btn.Play();
            }

            // Next wraps forward: from 2 the increment gives 3, which resets to 0.
            if (Input.GetMouseButtonUp(0) && hit.transform.name == "Next")
            {
                btn.Play();
                croket++;
                if (croket >= 3)
                    croket = 0;
            }

            if (Input.GetMouseButtonDown(0) && hit.transform.name == "Next")
            {

                // This pressed offset, like nextx on Prev, is undone by the !basili block once a
                // mouse-up clears basili.
                backx = 0.77f;

                basili = true;
            }

            if (Input.GetMouseButtonDown(0) && hit.transform.name == "Prev")
            {

                nextx = -0.01f;
                basili = true;
            }

            // Prev wraps backward: from 0 the decrement gives -1, which becomes 2.
            if (Input.GetMouseButtonUp(0) && hit.transform.name == "Prev")
            {
                btn.Play();
                croket--;
                if (croket <= -1)
                    croket = 2;
            }

            // The Select pressed offset only applies while the selection panel is open.
            if (Input.GetMouseButtonDown(0) && hit.transform.name == "Select" && secim)
            {

                suy = 0.907f;
                basili = true;
            }

            // Loads the scene for the current index only if that rocket is usable. Releasing
            // Select on a locked index just plays the sound.
            if (Input.GetMouseButtonUp(0) && hit.transform.name == "Select")
            {
                btn.Play();
                if (croket == 0)
                    Application.LoadLevel("Roket4");
                if (croket == 1 && unlock1)
                    Application.LoadLevel("Roket8");
                if (croket == 2 && unlock2)
                    Application.LoadLevel("Roket");
            }

            // Social buttons open external pages on release.
            if (Input.GetMouseButtonUp(0) && hit.transform.name == "face")
                Application.OpenURL("https://facebook.example/studio");

            if (Input.GetMouseButtonUp(0) && hit.transform.name == "twit")
                Application.OpenURL("https://twitter.example/studio");

            if (Input.GetMouseButtonUp(0) && hit.transform.name == "you")
                Application.OpenURL("https://youtube.example/studio");

        }

        // The sound icon is chosen from the saved value each frame, so it follows the toggle
        // above.
        if (PlayerPrefs.GetInt("sound") == 1)
            Sound = soundoff;
        if (PlayerPrefs.GetInt("sound") == 0)
            Sound = soundon;

        // Picks the preview and the label under it. Locked indices get the locked rocket texture
        // and an unlock label in place of the select texture.
        if (croket == 0)
        {
            roketler = cr40;
            su = select;
        }

        if (croket == 1 && unlock1)
        {
            roketler = cr80;
            su = select;
        }

        if (croket == 2 && unlock2)
        {
            roketler = cr120;
            su = select;
        }
        if (croket == 1 && !unlock1)
        {
            su = unlockto;
            roketler = cr80k;
        }
        if (croket == 2 && !unlock2)
        {
            su = unlockto1;
            roketler = cr120k;
        }


        // Runs after the button handlers, so a release both triggers its action and clears the
        // pressed state in the same frame.
        if (Input.GetMouseButtonUp(0))
            basili = false;

        if (!basili)
        {

            nextx = 0;

            backx = 0.76f;
        }

        // GetKey is true every frame the key is held, so these close panels for as long as Escape
        // is down.
        if (Input.GetKey(KeyCode.Escape) && highscore)
            highscore = false;

        if (Input.GetKey(KeyCode.Escape) && options)
            options = false;

        if (Input.GetKey(KeyCode.Escape) && !option && !highscore)
            Application.Quit();

        // The order of these four blocks matters. The !options and !highscore blocks reactivate
        // the menu buttons, then the options and highscore blocks hide them again, so an open
        // panel always wins.
        if (!options)
        {
            py.active = true;
            hs.active = true;
            op.active = true;
            ex.active = true;
            so.active = false;
        }

        if (!highscore)
        {
            py.active = true;
            hs.active = true;
            op.active = true;
            ex.active = true;


        }


        if (options)
        {
            py.active = false;
            hs.active = false;
            op.active = false;
            ex.active = false;
            so.active = true;
        }

        if (highscore)
        {
            py.active = false;
            hs.active = false;
            op.active = false;
            ex.active = false;

        }


        // Shifts the Select label's resting height for 320- and 480-pixel-wide screens. At other
        // widths suek keeps its inspector value.
        if (Screen.width == 320)
            suek = -0.03f;

        if (Screen.width == 480)
            suek = -0.01f;

        // Selection open: the menu elements slide down or left off screen while the rocket panel
        // slides in. Each value steps until it reaches its limit and may overshoot by up to one
        // step. For example, buluty climbs by 0.04 until it is at least 1.7. Steps are per frame,
        // so speed depends on frame rate.
        if (secim)
        {
            sosyalgm.active = false;

            // locked hides the selection objects while the panel stays open.
            if (locked)
                secimgm.active = false;

            if (!locked)
                secimgm.active = true;
            py.active = false;
            hs.active = false;
            op.active = false;
            ex.active = false;



            if (buluty < 1.7f)
                buluty += 0.04f;
            if (rokety < 1.03f)
                rokety += 0.04f;
            if (cry < 1.09f)
                cry += 0.04f;
            if (dumany < 1.28f)
                dumany += 0.04f;
            if (playy < 1.43f)
                playy += 0.04f;
            if (exity < 1.75f)
                exity += 0.04f;
            if (sosyalx > -0.5f)
                sosyalx -= 0.04f;
            if (higy < 1.55f)
                higy += 0.04f;
            if (opy < 1.65f)
                opy += 0.04f;

            if (roky < 0)
                roky += 0.04f;
            if (nexty < 0.63f)
                nexty += 0.06f;
            if (backy < 0.63f)
                backy += 0.06f;
            // The Select label sinks to 0.891 + suek, for example 0.861 on a 320-wide screen, but
            // not while a button is held.
            if (suy > 0.891f + suek && !basili)
                suy -= 0.02f;

            if (gy < 0.98f)
                gy += 0.04f;
            if (g1y < -0.02f)
                g1y += 0.04f;

            // Escape closes the selection panel; the else branch then slides it back out.
            if (Input.GetKey(KeyCode.Escape))
                secim = false;
        }
        else
        {
            sosyalgm.active = true;
            secimgm.active = false;
            // Selection closed: the panel parts slide off at half their opening speed and the
            // background labels move back up.
            if (roky > -0.964f)
                roky -= 0.02f;
            if (nexty > -0.8f)
                nexty -= 0.03f;
            if (backy > -0.8f)
                backy -= 0.03f;
            if (suy < 1)
                suy += 0.01f;

            if (gy > 0)
                gy -= 0.02f;
            if (g1y > -1)
                g1y -= 0.02f;
        }





        // Easing back to the resting menu layout whenever selection is closed. The four menu
        // buttons also wait until no panel is open and no button is held, so pressed offsets are
        // not undone.
        if (cry > 0.1f && !secim)
            cry -= 0.02f;
        if (dumany > 0.27f && !secim)
            dumany -= 0.02f;
        if (rokety > 0.05f && !secim)
            rokety -= 0.02f;
        if (buluty > 0.76f && !secim)
            buluty -= 0.02f;
        if (roketx < 0.05f && !secim)
            roketx += 0.02f;
        if (crx > 0.18f && !secim)
            crx -= 0.04f;
        // optionsx returns toward 1 (off the right edge) once options closes; the options block
        // further down moves it in.
        if (optionsx < 1 && !options && !secim)
            optionsx += 0.03f;
        if (dumanx > 0.24f && !secim)
            dumanx -= 0.03f;
        if (playy > 0.44f && !highscore && !options && !basili && !secim)
            playy -= 0.02f;
        if (exity > 0.76f && !highscore && !options && !basili && !secim)
            exity -= 0.02f;
        if (sosyalx < 0 && !secim)
            sosyalx += 0.02f;
        if (higy > 0.56f && !highscore && !options && !basili && !secim)
            higy -= 0.02f;
        if (opy > 0.67f && !highscore && !options && !basili && !secim)
            opy -= 0.02f;


        // The high score panel slides in. The buttons move down while the heading and score
        // columns move right, and all of them move only while every limit in the condition still
        // holds, so they stop together.
        if (highscore)
        {
            if (playy < 1 && highscorex < 0.155f && higy < 1.15f && opy < 1.25f)
            {
                playy += 0.02f;
                exity += 0.02f;
                highscorex += 0.045f;
                higy += 0.021f;
                opy += 0.02f;
                hx += 0.045f;
                hx1 += 0.045f;
                hx2 += 0.045f;
                hx3 += 0.045f;
                hx4 += 0.045f;
            }
            // The leaderboard and achievement icons slide in from the left to 0.25 while scores
            // are shown.
            if (alx < 0.25f)
                alx += 0.04f;
        }

        // Scores slide back off to the left until highscorex reaches -1, and the icons retreat to
        // -0.83.
        if (!highscore)
        {
            if (highscorex > -1)
            {
                highscorex -= 0.04f;
                hx -= 0.04f;
                hx1 -= 0.04f;
                hx2 -= 0.04f;
                hx3 -= 0.04f;
                hx4 -= 0.04f;
            }
            if (alx > -0.83f)
                alx -= 0.04f;
        }



        if (options)
        {
            // The options panel slides in from the right to 0.26 while the menu buttons move down,
            // stopping together when any limit is reached.
            if (playy < 1 && opy < 1.25f && higy < 1.15f && optionsx > 0.26f)
            {
                playy += 0.02f;
                exity += 0.02f;
                opy += 0.02f;
                higy += 0.02f;
                optionsx -= 0.029f;

            }
        }




        // Uses the size computed on resolution change, truncated to an int.
        HighScores.fontSize = (int)fontSize;



    }

    /// <summary>
    /// OnGUI draws every element each frame at its fraction times the screen size. Later labels
    /// draw on top, so the backgrounds come first and the rocket preview and its buttons last.
    /// </summary>
    public void OnGUI()
    {
        GUI.Label(new Rect(Screen.width * 0, Screen.height * gy, Screen.width, Screen.height), string.Empty, girisarkaplan);
        GUI.Label(new Rect(Screen.width * 0, Screen.height * g1y, Screen.width, Screen.height), string.Empty, girisarkaplan1);

        GUI.Label(new Rect(Screen.width * dumanx, Screen.height * dumany, Screen.width / 1.4f, Screen.height), duman);

        GUI.Label(new Rect(Screen.width * highscorex, Screen.height * highscorey, Screen.width / 1.5f, Screen.height), high);
        // The score texts read keys HighScore through HighScore4; a missing key reads as 0.
        GUI.Label(new Rect(Screen.width * hx, Screen.height * hy, Screen.width, Screen.height), string.Empty + PlayerPrefs.GetInt("HighScore"), HighScores);
        GUI.Label(new Rect(Screen.width * hx1, Screen.height * hy1, Screen.width, Screen.height), string.Empty + PlayerPrefs.GetInt("HighScore1"), HighScores);
        GUI.Label(new Rect(Screen.width * hx2, Screen.height * hy2, Screen.width, Screen.height), string.Empty + PlayerPrefs.GetInt("HighScore2"), HighScores);
        GUI.Label(new Rect(Screen.width * hx3, Screen.height * hy3, Screen.width, Screen.height), string.Empty + PlayerPrefs.GetInt("HighScore3"), HighScores);
        GUI.Label(new Rect(Screen.width * hx4, Screen.height * hy4, Screen.width, Screen.height), string.Empty + PlayerPrefs.GetInt("HighScore4"), HighScores);

        GUI.Label(new Rect(Screen.width * alx, Screen.height * leady, Screen.width / 2, Screen.height), LeaderBoard);
        GUI.Label(new Rect(Screen.width * alx, Screen.height * acy, Screen.width / 2, Screen.height), Achievement);

        GUI.Label(new Rect(Screen.width * playx, Screen.height * playy, Screen.width / 3, Screen.height), play);
        GUI.Label(new Rect(Screen.width * exitx, Screen.height * exity, Screen.width / 3, Screen.height), exit);
        GUI.Label(new Rect(Screen.width * higx, Screen.height * higy, Screen.width / 1.5f, Screen.height), high);
        GUI.Label(new Rect(Screen.width * opx, Screen.height * opy, Screen.width / 2, Screen.height), option);
        GUI.Label(new Rect(Screen.width * optionsx, Screen.height * optionsy, Screen.width / 2, Screen.height), option);
        GUI.Label(new Rect(Screen.width * optionsx, Screen.height * soundy, Screen.width / 2, Screen.height), Sound);


        GUI.Label(new Rect(Screen.width * bulutx, Screen.height * buluty, Screen.width, Screen.height), bulut);
        GUI.Label(new Rect(Screen.width * roketx, Screen.height * rokety, Screen.width / 4, Screen.height), roket);
        GUI.Label(new Rect(Screen.width * crx, Screen.height * cry, Screen.width / 1.4f, Screen.height), crazyrocket);
        GUI.Label(new Rect(Screen.width * sosyalx, Screen.height * sosyaly, Screen.width / 2, Screen.height), sosyal);

        // roketler and su were picked in Update from croket and the unlock flags.
        GUI.Label(new Rect(Screen.width * rokx, Screen.height * roky, Screen.width / 1.5f, Screen.height), roketler);

        GUI.Label(new Rect(Screen.width * nextx, Screen.height * nexty, Screen.width / 4, Screen.height), next);
        GUI.Label(new Rect(Screen.width * backx, Screen.height * backy, Screen.width / 4, Screen.height), back);
        GUI.Label(new Rect(Screen.width * sux, Screen.height * suy, Screen.width / 1.5f, Screen.height), su);
    }
}
