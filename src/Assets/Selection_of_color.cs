/*
 * Drives the colour choice screen. Start slides a prompt in and out and hides child 1. A colour
 * button calls selectionofcolor, which stores the number in GameManager, shows the matching shirt
 * sprite, and after two seconds slides the next button into view. Pressing next reveals child 1.
 * Update then loads Pressing_scene once "load" becomes 1, so leaving this scene depends on that
 * flag and not on a direct call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Selection_of_color : MonoBehaviour {

	/// <summary>
	/// Indexed directly by the colour number 1 to 6, so it needs at least seven entries, and slot 0
	/// is never read here.
	/// </summary>
	public Sprite[] shirtcolor;
	public GameObject table_shirt;


	void Start()
	{
			Camera.main.aspect = 1.5f;
		PlayerPrefs.SetInt ("load",0);
		gameObject.transform.GetChild (1).gameObject.SetActive (false);
		StartCoroutine ("textmove");
	}

	void Update()
	{
		if (PlayerPrefs.GetInt ("load") == 1) {
			PlayerPrefs.SetInt ("load",0);
			SceneManager.LoadScene ("Pressing_scene");
		}

	}

	public void selectionofcolor(int selectedcolor)
	{
		// Only 1 to 6 store a colour and change the sprite. Any other value skips the switch, but
		// the sound, the particles and the scheduled nextbtn still run.
		switch (selectedcolor) {
		case 1: 
			GameManager.Instance.selected_color = 1;
			GameManager.Instance.colorselection = selectedcolor;
			table_shirt.GetComponent<SpriteRenderer> ().sprite = shirtcolor [selectedcolor];
			table_shirt.GetComponent<SpriteRenderer>().enabled = true;
			break;
		case 2: 
			GameManager.Instance.selected_color = 2;
			GameManager.Instance.colorselection = selectedcolor;
			table_shirt.GetComponent<SpriteRenderer> ().sprite = shirtcolor [selectedcolor];
			table_shirt.GetComponent<SpriteRenderer>().enabled = true;
			break;
		case 3: 
			GameManager.Instance.selected_color = 3;
			GameManager.Instance.colorselection = selectedcolor;
			table_shirt.GetComponent<SpriteRenderer> ().sprite = shirtcolor [selectedcolor];
			table_shirt.GetComponent<SpriteRenderer>().enabled = true;
			break;
		case 4: 
			GameManager.Instance.selected_color = 4;
			GameManager.Instance.colorselection = selectedcolor;
			table_shirt.GetComponent<SpriteRenderer> ().sprite = shirtcolor [selectedcolor];
			table_shirt.GetComponent<SpriteRenderer>().enabled = true;
			break;
		case 5: 
			GameManager.Instance.selected_color = 5;
			GameManager.Instance.colorselection = selectedcolor;
			table_shirt.GetComponent<SpriteRenderer> ().sprite = shirtcolor [selectedcolor];
			table_shirt.GetComponent<SpriteRenderer>().enabled = true;
			break;
		case 6: 
			GameManager.Instance.selected_color = 6;
			GameManager.Instance.colorselection = selectedcolor;
			table_shirt.GetComponent<SpriteRenderer> ().sprite = shirtcolor [selectedcolor];
			table_shirt.GetComponent<SpriteRenderer>().enabled = true;
			break;
		}		
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
		// Every click queues its own call, so several quick picks move the button several times to
		// the same spot.
		Invoke ("nextbtn", 2f);
	}

	IEnumerator textmove()
	{
		// The moved object and the one whose AudioSource plays are found under different names.
		// The text waits 0.2 s, then moves for 1 s.
		iTween.MoveTo (GameObject.Find ("Hey select your favorite colour"), iTween.Hash ("position", new Vector3 (0.34944f, 2.18f, 0), "delay", 0.2f, "time", 1f, "islocal", true));
		GameObject.Find ("Hey!select your favorite colour").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		// Runs 2 s after the start, so the prompt stays in place for roughly 0.8 s before it
		// slides out.
		iTween.MoveTo (GameObject.Find ("Hey select your favorite colour"), iTween.Hash ("position", new Vector3 (7.55f, 2.3f, 0), "time", 1f, "islocal", true));
	}
	public void nextbtn()
	{
		// The button waits 1 s and then takes 1 s to move, so it arrives about four seconds after
		// the colour click.
		iTween.MoveTo (GameObject.Find ("NextButton"), iTween.Hash ("position", new Vector3 (406f, 18f, 0), "delay", 1f, "time", 1f, "islocal", true));
	}
	public void nextscene()
	{
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
		// Only shows child 1. The actual scene change is left to Update and the "load" flag.
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}


}
