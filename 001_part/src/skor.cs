/*
 * Keeps a static running score that grows by skorkatsayi on a timed loop and by 40 whenever
 * skortab is set, and draws it with OnGUI. When over is set, it shows the restart and score panels
 * and writes the score into five PlayerPrefs high-score slots every frame. It also runs a boost
 * meter: once Yildizdest.booster reaches 25, a tap on an object named "Boost" sets powerup, clears
 * the meter and spawns a random star prefab. The static fields are public, so any code can set
 * them; this component only reads over and btobj.
 */
using UnityEngine;

[System.Serializable]
public class skor : MonoBehaviour
{
    [System.NonSerialized]
    public static float score;
    /// <summary>
    /// Points added on each timed tick, which comes about every 0.1 seconds: a value of 2 gives
    /// roughly 20 points a second.
    /// </summary>
    public int skorkatsayi;

    public int skorkatsayiboost;

    /// <summary>
    /// Label position for the star total, as fractions of screen width and height; the other x/y
    /// pairs below work the same way.
    /// </summary>
    public float x;

    public float y;

    public float restartx;

    public float restarty;

    public float ymenu;

    public float skormenux;

    public float skormenuy;

    public float xt1;

    public float yt1;

    public float xt2;

    public float yt2;

    public float xt3;

    public float yt3;

    public GUIStyle st;

    public GUIStyle text;

    public Texture2D gameover;

    public bool gameov;

    public float gmx;

    public float gmy;

    [System.NonSerialized]
    public static bool over;

    [System.NonSerialized]
    public static bool skortab;

    public bool skors;

    public GameObject rs;

    public GameObject bg;

    public AudioSource btn;

    public Texture2D skormenu;

    public Texture2D restart;

    public Texture2D yildiz;

    /// <summary>
    /// Last screen size seen by Update, so fontSize is only recomputed when the size changes.
    /// </summary>
    public float oldWidth;

    public float oldHeight;

    public float fontSize = 16;

    /// <summary>
    /// Divisor for the shorter screen side. At 640x960 with Ratio 320, fontSize is 2, so text gets
    /// size 2 and st gets 22.
    /// </summary>
    public float Ratio = 320f;

    public string loadinglevel;

    [System.NonSerialized]
    public static bool powerup;

    public GameObject[] booststars;

    /// <summary>
    /// Set when the boost meter is full, and cleared when the Boost object is tapped.
    /// </summary>
    public bool starins;

    public Transform pt;

    public GameObject bt;

    public SpriteRenderer boostsprite;

    public SpriteRenderer blueboost;

    public Sprite[] progressboost;

    public Animator boostanim;

    public SpriteRenderer boostdoldu;

    public AudioSource boostsound;

    [System.NonSerialized]
    public static bool btobj;

    public virtual void Start()
    {
        // Starts the first score tick. Each later tick is restarted from Update after skors is
        // consumed.
        StartCoroutine_Auto(skorsan());
        Yildizdest.booster = 0;
        Yildizdest.boosterbool = true;
    }

    public virtual void Awake()
    {
        // Creates every persisted key at 0 when absent, so the slot-shifting in SetHighScore
        // copies defined values.
        if(!PlayerPrefs.HasKey("HighScore"))
            PlayerPrefs.SetInt("HighScore", 0);
        
        if(!PlayerPrefs.HasKey("HighScore1"))
            PlayerPrefs.SetInt("HighScore1", 0);
        
        if(!PlayerPrefs.HasKey("HighScore2"))
            PlayerPrefs.SetInt("HighScore2", 0);
        
        if(!PlayerPrefs.HasKey("HighScore3"))
            PlayerPrefs.SetInt("HighScore3", 0);
        
        if(!PlayerPrefs.HasKey("HighScore4"))
            PlayerPrefs.SetInt("HighScore4", 0);
        
        if(!PlayerPrefs.HasKey("star"))
            PlayerPrefs.SetInt("star", 0);
        
        if(!PlayerPrefs.HasKey("starnum"))
            PlayerPrefs.SetInt("starnum", 0);
    }

    /// <summary>
    /// Runs every frame while over is set, so each write must leave the slots stable when called
    /// again with the same score. A score fills slot n only if it is below slot n-1 and above slot
    /// n, and the slots from n down move one lower first. Example: slots 100, 80 and score 90: not
    /// above 100, so 80 moves to HighScore2 and HighScore1 becomes 90; 90 is then not below 90, so
    /// the lower slots are left alone.
    /// </summary>
    public virtual void SetHighScore()
    {
        // All comparisons are strict, so a score equal to any slot fills nothing. With a top slot
        // of 100 and a score of 100, neither the first branch nor the later ones run.
        if(score>PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore4", PlayerPrefs.GetInt("HighScore3"));
            PlayerPrefs.SetInt("HighScore3", PlayerPrefs.GetInt("HighScore2"));
            PlayerPrefs.SetInt("HighScore2", PlayerPrefs.GetInt("HighScore1"));
            PlayerPrefs.SetInt("HighScore1", PlayerPrefs.GetInt("HighScore"));
            PlayerPrefs.SetInt("HighScore", (int)score);
        }
        
        if(score<PlayerPrefs.GetInt("HighScore"))
        {
            if(score>PlayerPrefs.GetInt("HighScore1"))
            {
                PlayerPrefs.SetInt("HighScore4", PlayerPrefs.GetInt("HighScore3"));
                PlayerPrefs.SetInt("HighScore3", PlayerPrefs.GetInt("HighScore2"));
                PlayerPrefs.SetInt("HighScore2", PlayerPrefs.GetInt("HighScore1"));
                PlayerPrefs.SetInt("HighScore1", (int)score);
            }
        }
        
        if(score<PlayerPrefs.GetInt("HighScore1"))
        {
            if(score>PlayerPrefs.GetInt("HighScore2"))
            {
                PlayerPrefs.SetInt("HighScore4", PlayerPrefs.GetInt("HighScore3"));
                PlayerPrefs.SetInt("HighScore3", PlayerPrefs.GetInt("HighScore2"));
                PlayerPrefs.SetInt("HighScore2", (int)score);
            }
        }
        
        if(score<PlayerPrefs.GetInt("HighScore2"))
        {
            if(score>PlayerPrefs.GetInt("HighScore3"))
            {
                PlayerPrefs.SetInt("HighScore4", PlayerPrefs.GetInt("HighScore3"));
                PlayerPrefs.SetInt("HighScore3", (int)score);
            }
        }
        
        if(score<PlayerPrefs.GetInt("HighScore3"))
        {
            if(score>PlayerPrefs.GetInt("HighScore4"))
                PlayerPrefs.SetInt("HighScore4", (int)score);
        }
        
        // Saves the current star total on every call, whether or not any slot changed.
        PlayerPrefs.SetInt("star", Yildizdest.yildiztoplam);
    }

    public virtual void Update()
    {
        print(Yildizdest.booster);
        // Only these two exact widths override the inspector layout values; other widths keep the
        // serialized gmy, yt2 and yt3.
        if(Screen.width==320)
        {
            gmy = 0.23f;
            yt2 = 0.44f;
            yt3 = 0.53f;
        }
        
        if(Screen.width==480)
        {
            gmy = 0.235f;
            yt2 = 0.425f;
            yt3 = 0.51f;
        }
        
        if(!(Screen.width==oldWidth&&Screen.height==oldHeight))
        {
            oldWidth = Screen.width;
            oldHeight = Screen.height;
            fontSize = Mathf.Min(Screen.width, Screen.height)/Ratio;
        }
        
        RaycastHit hit = new RaycastHit();
        // Physics.Raycast only hits 3D colliders, so the restart object needs one and must be
        // named exactly "restart". The click fires on the frame the button is released.
        if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100) && hit.transform.name=="restart" && Input.GetMouseButtonUp(0))
        {
            Application.LoadLevel(loadinglevel);
            btn.Play();
        }
        
        // bg is switched on here but not switched off in the else branch, so it stays active once
        // shown.
        if(over)
        {
            rs.active = true;
            bg.active = true;
            gameov = true;
        }
        else
        {
            gameov = false;
            rs.active = false;
        }
        
        // Consumes the flag set by skorsan and starts a new wait, giving one increment per
        // 0.1-second cycle at most.
        if(skors)
        {
            score += skorkatsayi;
            skors = false;
            StartCoroutine_Auto(skorsan());
        }
        
        text.fontSize = (int)fontSize;
        st.fontSize = (int)(fontSize+20f);
        if(skortab)
        {
            score += 40;
            skortab = false;
        }
        
        // Keeps score a whole number, so the int casts in SetHighScore and the displayed text
        // match.
        score = Mathf.Round(score);
        if(over)
            SetHighScore();
        
        if(Yildizdest.booster>=25)
        {
            Yildizdest.boosterbool = false;
            starins = true;
        }
        
        // Uses booster as an index, so progressboost needs an entry for every value booster
        // reaches; a booster of 25 needs 26 sprites.
        boostsprite.sprite = progressboost[Yildizdest.booster];
        // When btobj is set, the boost UI shows only at timeScale 1 and hides at 0. Any other
        // timeScale leaves it as it was.
        if(!btobj)
        {
            bt.active = false;
            boostsprite.enabled = false;
            blueboost.enabled = false;
            boostdoldu.enabled = false;
        }
        else
        {
            if(Time.timeScale==1 && btobj)
            {
                bt.active = true;
                boostsprite.enabled = true;
                blueboost.enabled = true;
                boostdoldu.enabled = true;
            }
            
            if(Time.timeScale==0)
            {
                bt.active = false;
                boostsprite.enabled = false;
                blueboost.enabled = false;
                boostdoldu.enabled = false;
            }
        }
        
        // Integer Random.Range excludes the upper bound, so the prefab index is 0 to 2 and
        // booststars needs at least three entries. The x offset is -5 to 4.
        int rasgelesayi = UnityEngine.Random.Range(0, 3);
        int yarasgele = UnityEngine.Random.Range(-5, 5);
        if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000) && Input.GetMouseButtonUp(0))
        {
            // Tapping Boost clears starins, so the check below does not re-enable boostdoldu on
            // the same tap. A tap on anything else while the meter is full enables it.
            if(starins && hit.transform.name=="Boost")
            {
                powerup = true;
                boostsound.Play();
                Yildizdest.booster = 0;
                Yildizdest.boosterbool = false;
                Instantiate(booststars[rasgelesayi], new Vector3(yarasgele, pt.position.y+35f, 0), Quaternion.identity);
                starins = false;
            }
            
            if(starins)
                boostdoldu.enabled = true;
        }
        
        // Re-arms meter filling only when no boost is pending or active. This file never clears
        // powerup, so the animator stays on while powerup is true.
        if(!powerup&&!starins)
        {
            Yildizdest.boosterbool = true;
            boostdoldu.enabled = false;
        }
        
        if(powerup)
        {
            boostanim.enabled = true;
            boostanim.SetBool("boost", true);
        }
        else
        {
            boostanim.SetBool("boost", false);
            boostanim.enabled = false;
        }
    }

    public virtual System.Collections.IEnumerator skorsan()
    {
        // If skors is already true, the coroutine ends at once without waiting or setting
        // anything.
        if(!skors)
        {
            yield return new WaitForSeconds(0.1f);
            skors = true;
        }
    }

    public virtual void OnGUI()
    {
        // The in-game HUD is drawn only while timeScale is exactly 1, so it disappears when
        // paused.
        if(Time.timeScale==1)
        {
            GUI.Label(new Rect(Screen.width*0, Screen.height*0, Screen.width/10, Screen.height/10), yildiz);
            GUI.Label(new Rect(Screen.width*x, Screen.height*y, Screen.width, Screen.height), "X "+Yildizdest.yildiztoplam, text);
            GUI.Label(new Rect(Screen.width*0, Screen.height*ymenu, Screen.width, Screen.height), string.Empty+score, st);
        }
        
        // gameov is copied from over in Update, so the game-over image appears from the first
        // Update after over is set. The high-score label shows only the top slot.
        if(over)
        {
            GUI.Label(new Rect(Screen.width*restartx, Screen.height*restarty, Screen.width/3, Screen.height/3), restart);
            GUI.Label(new Rect(Screen.width*skormenux, Screen.height*skormenuy, Screen.width/1.3f, Screen.height/1.3f), skormenu);
            GUI.Label(new Rect(Screen.width*xt1, Screen.height*yt1, Screen.width, Screen.height), string.Empty+score, text);
            GUI.Label(new Rect(Screen.width*xt2, Screen.height*yt2, Screen.width, Screen.height), string.Empty+Yildizdest.yildiztoplam, text);
            GUI.Label(new Rect(Screen.width*xt3, Screen.height*yt3, Screen.width, Screen.height), string.Empty+PlayerPrefs.GetInt("HighScore"), text);
            if(gameov)
                GUI.Label(new Rect(Screen.width*gmx, Screen.height*gmy, Screen.width/1.4f, Screen.height), gameover);
        }
    }
}
