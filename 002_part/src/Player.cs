/*
 * Drives the rocket. It climbs at speed hiz, chosen from the difficulty flags, the score and the
 * powerup state, and steers while the mouse is held over the sol and sag objects. It raises static
 * flags that spawners read, and times the magnet, hide and boost powerups with coroutines. An
 * Enemy hit plays an explosion and calls GameOver 0.8 seconds later, which freezes time and sets
 * skor.over. Most signals are one-shot booleans that Update consumes and clears in the same frame.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
	public float hiz;

	public float donus;

	public bool cr40;

	public bool cr80;

	public bool cr120;

	[NonSerialized]
	public static bool basilisag;

	[NonSerialized]
	public static bool basilisol;

	public float magnetsure;

	public float gorunmezliksure;

	public float smooth;

	public Sprite playerhide;

	public Sprite playernormal;

	public GameObject atessol;

	public GameObject atessag;

	public bool arkaplan;

	public GameObject arkaplanprefab;

	[NonSerialized]
	public static bool spawn;

	[NonSerialized]
	public static bool gezegen;

	[NonSerialized]
	public static bool pausemenu;

	[NonSerialized]
	public static bool hider;

	[NonSerialized]
	public static bool magnt;

	public bool hide;

	public bool boosting;

	public bool magneta;

	public bool magnetanim;

	public bool gm;

	public bool hideanim;

	public GameObject sa;

	public GameObject so;

	public Animator animator;

	public Animator hideanimator;

	public Animator magnetanimator;

	public GameObject patlama;

	public SpriteRenderer PlayerRenderer;

	public SpriteRenderer exprenderer;

	public SpriteRenderer magnetanimrenderer;

	public SpriteRenderer magnetgorunum;

	public SpriteRenderer ates;

	public ParticleEmitter duman;

	public ParticleEmitter motion;

	public AudioSource magnetsound;

	public AudioSource hidesound;

	public bool a;

	public float aci;

	public Quaternion rot;

	public Quaternion rots;

	public Quaternion trot;

	/// <summary>
	/// These are the default tilt targets: rot leans left turns to 45 degrees, rots leans right
	/// turns to -45, and trot is upright. Update may narrow them for each difficulty.
	/// </summary>
	public Player()
	{
		rot = Quaternion.Euler(0, 0, 45);
		rots = Quaternion.Euler(0, 0, -45);
		trot = Quaternion.Euler(0, 0, 0);
	}

	/// <summary>
	/// Static Magnet flags persist across scene loads, so they are cleared here at the start of
	/// each run.
	/// </summary>
	public virtual void Start()
	{
		GameStart();
		PlayerRenderer = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
		exprenderer.enabled = false;
		magnetanimrenderer.enabled = false;
		Magnet.cekim = false;
		Magnet.magnet = false;
		smooth = 5;
		motion.emit = false;
	}

	public virtual void Update()
	{
		// Each difficulty flag picks hiz (climb) and donus (sideways) speeds, e.g. cr40 gives
		// 15/12 normally and 30/20 under powerup. The checks are skipped once a marks the rocket
		// as dead.
		if (cr40 && !a)
		{
			if (skor.powerup)
			{
				hiz = 30;
				donus = 20;
			}
			if (!skor.powerup)
			{
				hiz = 15;
				donus = 12;
			}
			rot = Quaternion.Euler(0, 0, 40);
			rots = Quaternion.Euler(0, 0, -40);
		}
		if (cr80 && !a)
		{
			rot = Quaternion.Euler(0, 0, 35);
			rots = Quaternion.Euler(0, 0, -35);
			if (skor.powerup)
			{
				hiz = 35;
				donus = 20;
			}
			else
			{
				hiz = 20;
				donus = 18;
			}
		}
		if (cr120)
		{
			// The else pairs with the inner powerup check, so below 2800 points a non-powered
			// rocket gets 20/20.
			if (skor.score < 2800 && !a) if (skor.powerup)
			{
				hiz = 40;
				donus = 40;
			}
			else
			{
				hiz = 20;
				donus = hiz;
			}
			// From 2800 points the tilt returns to 45 degrees and smooth rises to 8, so the rocket
			// leans into turns faster.
			if (skor.score >= 2800 && skor.score < 4000 && !a)
			{
				rot = Quaternion.Euler(0, 0, 45);
				rots = Quaternion.Euler(0, 0, -45);
				smooth = 8;
				if (skor.powerup) hiz = 40;
				else
				{
					hiz = 25;
					donus = hiz;
				}
			}
			if (skor.score >= 4000 && !a)
			{
				if (skor.powerup) hiz = 40;
				else hiz = 30;
				donus = hiz;
				rot = Quaternion.Euler(0, 0, 45);
				rots = Quaternion.Euler(0, 0, -45);
				smooth = 8;
			}
		}
		if (skor.powerup) motion.emit = true;
		else motion.emit = false;
		RaycastHit hit;
		// The climb is per frame, not scaled by deltaTime: at hiz 20 the rocket rises 0.3 units
		// each frame. The timeScale check stops it while paused.
		if (Time.timeScale == 1)
		{
			Vector3 pos = transform.position;
			pos.y += hiz * 0.015f;
			transform.position = pos;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Sol runs before basilisol is set, so sideways movement begins on the frame after the
		// press first reaches sol.
		if (Physics.Raycast(ray, out hit, 100) && hit.transform.name == "sol" && Input.GetMouseButton(0))
		{
			Sol();
			basilisol = true;
		}
		else
		{
			// While sol is not held, the left flame shrinks by 0.1 per frame, and its x and y snap
			// to zero below 0.1.
			atessol.transform.localScale = atessol.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f);
			if (atessol.transform.localScale.x < 0.1f)
			{
				Vector3 scale = atessol.transform.localScale;
				scale.x = 0;
				scale.y = 0;
				atessol.transform.localScale = scale;
			}
			basilisol = false;
		}
		if (Physics.Raycast(ray, out hit, 100) && hit.transform.name == "sag" && Input.GetMouseButton(0))
		{
			Sag();
			basilisag = true;
		}
		else
		{
			atessag.transform.localScale = atessag.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f);
			if (atessag.transform.localScale.x < 0.1f)
			{
				Vector3 scale = atessag.transform.localScale;
				scale.x = 0;
				scale.y = 0;
				atessag.transform.localScale = scale;
			}
			basilisag = false;
		}
		// With neither side held, the rocket eases back toward upright.
		if (!basilisag && !basilisol) transform.rotation = Quaternion.Lerp(transform.rotation, trot, 5 * Time.deltaTime);
		// Keeps the rocket inside the -9..9 play width.
		if (transform.position.x > 9)
		{
			Vector3 pos = transform.position;
			pos.x = 9;
			transform.position = pos;
		}
		if (transform.position.x < -9)
		{
			Vector3 pos = transform.position;
			pos.x = -9;
			transform.position = pos;
		}
		if (arkaplan)
		{
			// The new background is placed 70 units ahead minus hiz/10, e.g. 68 units above the
			// player at hiz 20.
			Instantiate(arkaplanprefab, new Vector3(-0.533443f, transform.position.y + 70 - hiz / 10, 27.63672f), Quaternion.identity);
			arkaplan = false;
		}
		// While dead, every frame zeroes speed, hides the sprite and flame and drops the steering
		// flags.
		if (a)
		{
			hiz = 0;
			PlayerRenderer.enabled = false;
			ates.enabled = false;
			duman.emit = false;
			basilisag = false;
			basilisol = false;
		}
		// While paused, the flags set above are cleared again, so Sag and Sol, which check them on
		// the next frame, never move the rocket.
		if (Time.timeScale == 0)
		{
			basilisag = false;
			basilisol = false;
		}
		// Hiding moves the rocket to z -1.65 with the hidden sprite and starts hidetime, which
		// restores both.
		if (hide)
		{
			StartCoroutine(hidetime());
			Vector3 pos = transform.position;
			pos.z = -1.650587f;
			transform.position = pos;
			PlayerRenderer.sprite = playerhide;
			hide = false;
		}
		// hideanim and magnetanim each start a 0.5 second timer that turns the matching burst
		// effect off.
		if (hideanim)
		{
			StartCoroutine(hidetimer());
			hideanim = false;
		}
		if (magneta)
		{
			StartCoroutine(magnettime());
			magneta = false;
		}
		if (magnetanim)
		{
			StartCoroutine(magnettimer());
			magnetanim = false;
		}
		// The first frame with powerup starts one boost coroutine, which ends powerup after 10
		// seconds.
		if (skor.powerup)
		{
			Vector3 pos = transform.position;
			pos.z = -1.650587f;
			transform.position = pos;
			if (!boosting) StartCoroutine(boost());
			boosting = true;
		}
		// Outside powerup and hiding, z returns to 0, so the -1.65 offset only holds while one of
		// them is active.
		if (!skor.powerup && !hider)
		{
			Vector3 pos = transform.position;
			pos.z = 0;
			transform.position = pos;
		}
	}

	/// <summary>
	/// Moves right by donus*0.015 per frame, tilts toward rots, and grows the right flame by 0.1 up
	/// to 0.75. It does nothing unless the previous frame left basilisag set.
	/// </summary>
	public virtual void Sag()
	{
		if (basilisag)
		{
			Vector3 pos = transform.position;
			pos.x += donus * 0.015f;
			transform.position = pos;
			transform.rotation = Quaternion.Lerp(transform.rotation, rots, smooth * Time.deltaTime);
			atessag.transform.localScale = atessag.transform.localScale + new Vector3(0.1f, 0.1f, 0.1f);
			if (atessag.transform.localScale.x >= 0.75f)
			{
				Vector3 scale = atessag.transform.localScale;
				scale.x = 0.75f;
				scale.y = 0.75f;
				atessag.transform.localScale = scale;
			}
		}
	}

	/// <summary>
	/// This is the mirror of Sag: it moves left, tilts toward rot and grows the left flame.
	/// </summary>
	public virtual void Sol()
	{
		if (basilisol)
		{
			Vector3 pos = transform.position;
			pos.x -= donus * 0.015f;
			transform.position = pos;
			transform.rotation = Quaternion.Lerp(transform.rotation, rot, smooth * Time.deltaTime);
			atessol.transform.localScale = atessol.transform.localScale + new Vector3(0.1f, 0.1f, 0.1f);
			if (atessol.transform.localScale.x >= 0.75f)
			{
				Vector3 scale = atessol.transform.localScale;
				scale.x = 0.75f;
				scale.y = 0.75f;
				atessol.transform.localScale = scale;
			}
		}
	}

	/// <summary>
	/// Ends the powerup 10 seconds after it began and clears boosting, so a later powerup starts a
	/// fresh timer.
	/// </summary>
	public virtual IEnumerator boost()
	{
		yield return new WaitForSeconds(10);
		skor.powerup = false;
		boosting = false;
	}

	public virtual IEnumerator hidetimer()
	{
		yield return new WaitForSeconds(0.5f);
		hideanimator.SetBool("bom", false);
		exprenderer.enabled = false;
	}

	public virtual IEnumerator magnettimer()
	{
		yield return new WaitForSeconds(0.5f);
		magnetanimator.SetBool("bom", false);
		magnetanimrenderer.enabled = false;
	}

	/// <summary>
	/// After magnetsure seconds it turns the magnet off for both classes and replays the burst,
	/// which magnettimer ends via magnetanim.
	/// </summary>
	public virtual IEnumerator magnettime()
	{
		yield return new WaitForSeconds(magnetsure);
		magnetsound.Play();
		magnetanimrenderer.enabled = true;
		magnetanimator.SetBool("bom", true);
		magnetanim = true;
		Magnet.magnet = false;
		magnt = false;
		magnetgorunum.enabled = false;
	}

	/// <summary>
	/// Enemy contact, by collision or trigger, starts the death sequence: a locks the controls and
	/// timer calls GameOver 0.8 seconds later.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Enemy")
		{
			magnetgorunum.enabled = false;
			patlama.transform.active = true;
			animator.SetBool("patlama", true);
			skor.btobj = false;
			a = true;
			audio.Play();
			StartCoroutine(timer());
		}
	}

	public virtual void OnTriggerEnter(Collider trigger)
	{
		// An arkaplan trigger queues one background spawn here and one planet signal for Gezegen.
		if (trigger.gameObject.tag == "arkaplan")
		{
			arkaplan = true;
			gezegen = true;
		}
		// A magnet pickup shows the aura, enables Magnet pulling, and flags Update to start
		// magnettime and the 0.5 second burst timer.
		if (trigger.gameObject.tag == "Magnet")
		{
			magnetgorunum.enabled = true;
			magnt = true;
			magneta = true;
			magnetanim = true;
			magnetanimator.SetBool("bom", true);
			Magnet.magnet = true;
			magnetanimrenderer.enabled = true;
		}
		// Ignored while the rocket is still hidden, so a second pickup cannot start a second timer.
		if (trigger.gameObject.tag == "hs" && !hider)
		{
			hideanimator.SetBool("bom", true);
			hideanim = true;
			exprenderer.enabled = true;
			hide = true;
			hider = true;
		}
		if (trigger.gameObject.tag == "Enemy")
		{
			patlama.transform.active = true;
			magnetgorunum.enabled = false;
			animator.SetBool("patlama", true);
			skor.btobj = false;
			a = true;
			audio.Play();
			StartCoroutine(timer());
		}
		// A met trigger asks PlatformSpawn for one platform.
		if (trigger.gameObject.tag == "met") spawn = true;
	}

	/// <summary>
	/// Resets the score, the star total and the shared flags, and reactivates the rocket and both
	/// steering objects; GameOver undoes these.
	/// </summary>
	public virtual void GameStart()
	{
		pausemenu = true;
		patlama.transform.active = false;
		gm = false;
		Yildizdest.yildiztoplam = 0;
		skor.score = 0;
		sa.transform.active = true;
		so.transform.active = true;
		transform.active = true;
		skor.over = false;
		PlatformSpawn.snb = false;
	}

	/// <summary>
	/// After gorunmezliksure seconds it restores z and the normal sprite and clears hider, so
	/// another hide pickup is accepted. It also replays the burst that hidetimer ends.
	/// </summary>
	public virtual IEnumerator hidetime()
	{
		yield return new WaitForSeconds(gorunmezliksure);
		hidesound.Play();
		hideanimator.SetBool("bom", false);
		Vector3 pos = transform.position;
		pos.z = 0;
		transform.position = pos;
		hide = false;
		hider = false;
		PlayerRenderer.sprite = playernormal;
		hideanimator.SetBool("bom", true);
		hideanim = true;
		exprenderer.enabled = true;
	}

	public virtual IEnumerator timer()
	{
		yield return new WaitForSeconds(0.8f);
		GameOver();
	}

	/// <summary>
	/// Freezes play with timeScale 0 and hides the rocket and controls. Clearing pausemenu stops
	/// Pause from drawing its labels.
	/// </summary>
	public virtual void GameOver()
	{
		pausemenu = false;
		magnetgorunum.enabled = false;
		transform.active = false;
		sa.transform.active = false;
		so.transform.active = false;
		gm = true;
		Time.timeScale = 0;
		skor.over = true;
		PlatformSpawn.snb = false;
	}
}
