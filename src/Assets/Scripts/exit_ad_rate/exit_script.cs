/*
 * Shows the exit panel while Escape is held and maps the panel's button codes to opening the store
 * rating page, quitting, hiding the panel again, or opening the developer's store page.
 */
using UnityEngine;

public class exit_script : MonoBehaviour {

	public GameObject exit;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKey (KeyCode.Escape)) 
		{
			exit.SetActive (true);	
		}
	}
	public void exit_btns(int btn)
	{
		// Codes outside 1 to 4 match no case and do nothing.
		switch (btn) {
		case 1:
			Debug.Log ("rate");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tailorgame");
			break;
		case 2:
			Debug.Log ("no");
			Application.Quit ();
			break;
		case 3:
			Debug.Log ("nthng");
			exit.SetActive (false);
			break;
		case 4:
			Debug.Log ("more");
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			break;
		}
	}
}
