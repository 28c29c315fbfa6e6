/*
 * Runs the main menu. Start sets the camera aspect, clears the "load" flag, hides child 1 and
 * starts the background music. PlayButton plays a click and, half a second later, calls
 * DorbeVan.ShowInterstitial and shows child 1. Update switches to selection_scene once "load"
 * reads 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {


	void Start()
	{
			Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.TopRight);
		// Cleared here so that a 1 left over from an earlier scene does not make Update leave the
		// menu at once.
		PlayerPrefs.SetInt ("load",0);
		gameObject.transform.GetChild (1).gameObject.SetActive (false);


		GameObject.Find ("fashion bg").GetComponent<AudioSource> ().Play ();
		if (GameObject.Find ("fashion bg").GetComponent<AudioSource> ().isPlaying == false) {
			GameObject.Find ("fashion bg").GetComponent<AudioSource> ().Play ();
		}		
	}

	void Update()
	{
		if (PlayerPrefs.GetInt ("load") == 1) {
			// Reset before loading, so the next scene starts with the flag at 0.
			PlayerPrefs.SetInt ("load",0);
			Application.LoadLevel ("selection_scene");
		}
	}
	public void PlayButton()
	{
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play();
		StartCoroutine ("go_next");
	}
	IEnumerator go_next()

	{
		// The half-second wait lets the click sound start before the interstitial call and before
		// child 1 appears.
		yield return new WaitForSeconds (0.5f);
		DorbeVan.ShowInterstitial();
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}



	public void RateUs()
	{

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.princesstailorfreegames");
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play();
	}
	public void MoreGames()
	{

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
		GameObject.Find ("Clik_1").GetComponent<AudioSource> ().Play();
	}


}
