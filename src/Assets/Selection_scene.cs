/*
 * Drives the dress shape screen. The chosen shape is stored as 1 or 2 in GameManager.selection for
 * later scenes. ShapeOne loads Selection_of_color directly after half a second. ShapeTwo instead
 * shows child 1, and the move then happens in Update when "load" becomes 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class Selection_scene : MonoBehaviour {


	void Start()
	{
			Camera.main.aspect = 1.5f;
		PlayerPrefs.SetInt ("load",0);
		gameObject.transform.GetChild (1).gameObject.SetActive (false);
		StartCoroutine ("textmove");
	}

	void Update()
	{
		// Both stored selections lead to the same next scene. A selection still at 0 keeps the
		// scene here even when "load" is 1.
		if (PlayerPrefs.GetInt ("load") == 1 && GameManager.Instance.selection == 1) {
			PlayerPrefs.SetInt ("load",0);
			SceneManager.LoadScene("Selection_of_color");
		} else if(PlayerPrefs.GetInt ("load") == 1 && GameManager.Instance.selection == 2) {
			PlayerPrefs.SetInt ("load",0);
			SceneManager.LoadScene("Selection_of_color");

		}


	}

	IEnumerator textmove()
	{
		// The same prompt text is looked up as "select_your dress shape" for movement and as
		// "select your dress shape" for its sound.
		iTween.MoveTo (GameObject.Find ("select_your dress shape"), iTween.Hash ("position", new Vector3 (-4.1986f, 1.29f, 0), "delay", 0.2f, "time", 1f, "islocal", true));
		GameObject.Find ("select your dress shape").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		iTween.MoveTo (GameObject.Find ("select_your dress shape"), iTween.Hash ("position", new Vector3 (6.38f, 0.6189f, 0), "time", 1f, "islocal", true));
	}

	public void ShapeOne()
	{
		GameManager.Instance.selection = 1;
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
		StartCoroutine ("ShapeOne_scene");

	}
	IEnumerator ShapeOne_scene()
	{
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene ("Selection_of_color");
	}
	public void ShapeTwo()
	{
		GameManager.Instance.selection = 2;
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play ();
		StartCoroutine ("ShapeTwo_scene");

	}
	/// <summary>
	/// Unlike ShapeOne_scene, this does not load a scene itself. It relies on child 1 and the flag
	/// check in Update.
	/// </summary>
	IEnumerator ShapeTwo_scene()
	{
		yield return new WaitForSeconds (0.5f);
		gameObject.transform.GetChild (1).gameObject.SetActive (true);

	}
		
}
