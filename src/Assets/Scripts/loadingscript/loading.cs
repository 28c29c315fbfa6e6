/*
 * Animates a loading screen: three rings spin endlessly while a bar fills a fixed step each frame,
 * and once it is full the script sets PlayerPrefs "load" to 1, which dressup_script's Update
 * polls.
 */
using UnityEngine;
using UnityEngine.UI;
public class loading : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		iTween.RotateBy (GameObject.Find ("rol_2"),iTween.Hash ("z",-360f,"speed",80f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		iTween.RotateBy (GameObject.Find ("rol_3"),iTween.Hash ("z",360f,"speed",160f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		iTween.RotateBy (GameObject.Find ("rol_4"),iTween.Hash ("z",-360f,"speed",120f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		GameObject.Find ("bar").GetComponent<Image> ().fillAmount = 0;
		PlayerPrefs.SetInt ("load", 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GameObject.Find ("bar").GetComponent<Image> ().fillAmount < 1)//loading bar
		{
		    // The step is per frame, not per second: about 200 frames to fill, so roughly 3.3 s at
		    // 60 fps.
		    GameObject.Find ("bar").GetComponent<Image> ().fillAmount += 0.005f;

		}
			
		if (GameObject.Find ("bar").GetComponent<Image> ().fillAmount >= 1) {
			PlayerPrefs.SetInt ("load",1);

		}
	}
}
