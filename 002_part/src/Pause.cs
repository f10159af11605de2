/*
 * Runs the in-game pause menu by raycasting the mouse each frame against colliders named pause,
 * resume and mainmenu. Releasing the button over them pauses, resumes or loads the Menu scene.
 * Pausing sets timeScale to 0 and shows bg, resume and main; resuming reverses this. Pressing a
 * button nudges its label's offset, and any release restores the offsets. OnGUI draws the textures
 * at those screen fractions while Player.pausemenu is set and TTPlay.touch is off.
 */
using System;
using UnityEngine;

[Serializable]
public class Pause : MonoBehaviour
{
	public Texture2D pauses;

	public Texture2D resumes;

	public Texture2D mainmenu;

	public float px;

	public float py;

	public float rx;

	public float ry;

	public float mx;

	public float my;

	public bool pause;

	public GameObject pausegm;

	public GameObject resume;

	public GameObject bg;

	public GameObject main;

	public AudioSource btn;

	public virtual void Update()
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit, 100))
		{
			// Acting on release rather than press means a tap that pauses cannot also hit resume
			// in the same frame, because resume requires pause to be set already.
			if (hit.transform.name == "pause" && Input.GetMouseButtonUp(0) && !pause)
			{
				pause = true;
				Time.timeScale = 0;
				bg.active = true;
				resume.active = true;
				main.active = true;
				btn.Play();
			}
			// Holding the button moves the pause label to py 0.01 as press feedback; the release
			// block below puts it back.
			if (hit.transform.name == "pause" && Input.GetMouseButtonDown(0) && !pause) py = 0.01f;
			if (hit.transform.name == "resume" && Input.GetMouseButtonUp(0) && pause)
			{
				pause = false;
				resume.active = false;
				main.active = false;
				Time.timeScale = 1;
				btn.Play();
				bg.active = false;
			}
			if (hit.transform.name == "resume" && Input.GetMouseButtonDown(0) && pause) ry = 0.44f;
			if (hit.transform.name == "mainmenu" && Input.GetMouseButtonUp(0) && pause)
			{
				Application.LoadLevel("Menu");
				btn.Play();
			}
			if (hit.transform.name == "mainmenu" && Input.GetMouseButtonDown(0) && pause) my = 0.55f;
		}
		// Any release resets all three label offsets, whether or not the pointer is over a button.
		if (Input.GetMouseButtonUp(0))
		{
			py = 0;
			ry = 0.43f;
			my = 0.54f;
		}
		// pausegm is only switched on here and never off in this class.
		if (!TTPlay.touch) pausegm.active = true;
		// Escape pauses once; held over more frames it does nothing more until resume.
		if (Input.GetKey(KeyCode.Escape) && !TTPlay.touch && !pause)
		{
			pause = true;
			Time.timeScale = 0;
			resume.active = true;
			main.active = true;
			bg.active = true;
			btn.Play();
		}
	}

	public virtual void OnGUI()
	{
		if (Player.pausemenu && !TTPlay.touch)
		{
			// Rect values are screen fractions, e.g. px 0.1 on a 1000-pixel-wide screen places the
			// label at x 100, sized 166 wide.
			if (!pause) GUI.Label(new Rect(Screen.width * px, Screen.height * py, Screen.width / 6, Screen.height / 6), pauses);
			if (pause)
			{
				GUI.Label(new Rect(Screen.width * rx, Screen.height * ry, Screen.width / 2, Screen.height / 2), resumes);
				GUI.Label(new Rect(Screen.width * mx, Screen.height * my, Screen.width / 1.1f, Screen.height / 1.1f), mainmenu);
			}
		}
	}
}
