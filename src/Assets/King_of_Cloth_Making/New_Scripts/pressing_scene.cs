/*
 * Runs a scripted clothes-pressing sequence in which each step starts the next through iTween
 * completion callbacks, coroutines and button handlers. Start slides the showering machine in,
 * spray_button slides it back out and shows the ON button, On_button starts the spray, and
 * stopspraymachine ends it after timer seconds and brings in the iron via ironmachine. moveiron
 * then lowers the iron, and iron_moveback pumps it, plays the effects and slides in the next
 * button. Update fades the drop sprites in while waterdrop is set and out while waterdrop1 is set.
 * Update also loads Cutting_scene once the "load" PlayerPrefs key reads 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class pressing_scene : MonoBehaviour {

	public GameObject ON;

	public GameObject OFF;

	public GameObject ironmachine_onbutton;

	/// <summary>
	/// Indexed by GameManager.Instance.colorselection in Awake, so that index must fall inside this
	/// array.
	/// </summary>
	public Sprite[] Shirt_color;

	/// <summary>
	/// Set by stopspraymachine and read by Update each frame to raise the drop alphas; no shown
	/// code sets it back to false.
	/// </summary>
	public bool waterdrop;
	/// <summary>
	/// Set by iron_moveback and read by Update each frame to lower the drop and shading alphas.
	/// </summary>
	public bool waterdrop1;

	/// <summary>
	/// Seconds that stopspraymachine waits before it stops the spray; the default is 13.
	/// </summary>
	public float timer=13;

	void Awake () 
	{
		// Done in Awake so the chosen shirt colour is in place before Start and the first frame.
		GameObject.Find("green").GetComponent<SpriteRenderer>().sprite=Shirt_color[GameManager.Instance.colorselection];
		
	}


	// Use this for initialization
void Start () 
	{

		Camera.main.aspect = 1.5f;
		// Clears the flag that Update polls, so a 1 left over in PlayerPrefs does not load the
		// next scene at once.
		PlayerPrefs.SetInt("load",0);
		// Kept hidden until nextscene activates it.
		transform.GetChild(1).gameObject.SetActive(false);

		// Slides the machine to local x -1.3744 over 1 s, then calls spray_button on this object.
		iTween.MoveTo(GameObject.Find("ironclotheswithshowering water"),iTween.Hash("position",new Vector3(-1.3744f,0.04f,-12.5f),"time",1f,"islocal",true,"oncomplete","spray_button","oncompletetarget",gameObject));
		GameObject.Find("iron clothes by showering water").GetComponent<AudioSource>().Play();


	}

	void Update () 
		{
			if(PlayerPrefs.GetInt("load")==1)
				{
					PlayerPrefs.SetInt("load",0);
					SceneManager.LoadScene("Cutting_scene");

				}

			// Alpha steps are per frame, so the speed depends on frame rate. At 60 fps, drop1 goes
			// from 0 to 1 in about 3.3 s, while drop5 at 0.001 per frame takes about 16.7 s.
			if(waterdrop)
				{

					


						GameObject.Find("drop1").GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, GameObject.Find("drop1").GetComponent<SpriteRenderer> ().color.a + .005f);
						GameObject.Find("drop2").GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, GameObject.Find("drop2").GetComponent<SpriteRenderer> ().color.a + .005f);
						GameObject.Find("drop3").GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, GameObject.Find("drop3").GetComponent<SpriteRenderer> ().color.a + .00275f);
						GameObject.Find("drop4").GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, GameObject.Find("drop4").GetComponent<SpriteRenderer> ().color.a + .0025f);
						GameObject.Find("drop5").GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, GameObject.Find("drop5").GetComponent<SpriteRenderer> ().color.a + .001f);
				


				}

			// At 0.04 per frame, a drop goes from alpha 1 to 0 in 25 frames. If both flags are
			// set, drop1 nets 0.005 - 0.04 = -0.035 per frame.
			if(waterdrop1)
				{

					


						GameObject.Find("drop1").GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, GameObject.Find("drop1").GetComponent<SpriteRenderer> ().color.a - .04f);
						GameObject.Find("drop2").GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, GameObject.Find("drop2").GetComponent<SpriteRenderer> ().color.a - .04f);
						GameObject.Find("drop3").GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, GameObject.Find("drop3").GetComponent<SpriteRenderer> ().color.a - .04f);
						GameObject.Find("drop4").GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, GameObject.Find("drop4").GetComponent<SpriteRenderer> ().color.a - .04f);
						GameObject.Find("drop5").GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, GameObject.Find("drop5").GetComponent<SpriteRenderer> ().color.a - .02f);
				// Reads drop5 after it was lowered above, so the shading layer follows drop5 and
				// stays 0.04 below it.
				GameObject.Find("shading-layer").GetComponent<SpriteRenderer> ().color = new Color(1f, 1f, 1f, GameObject.Find("drop5").GetComponent<SpriteRenderer> ().color.a - .04f);


				}


	}
	IEnumerator spray_button()
		{
			// The tween waits 1 s before it moves, so ON appears just as the machine starts to
			// leave.
			iTween.MoveTo(GameObject.Find("ironclotheswithshowering water"),iTween.Hash("position",new Vector3(7.13f,0.04f,-12.5f),"delay",1f,"time",1f,"islocal",true));
			yield return new WaitForSeconds (1f);
			ON.SetActive(true);
		}

	public void On_button()
	{
		// Disabling the button stops a second click from starting another stopspraymachine run.
		GameObject.Find("On").GetComponent<Button>().enabled=false;
		GameObject.Find("On").GetComponent<Animator>().enabled=false;
		GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
		GameObject.Find("Shawer").GetComponent<AudioSource>().Play();
		GameObject.Find("stand").GetComponent<Animator>().enabled=true;

		GameObject.Find("water-drop-of-machine").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("water-drop-of-machine").GetComponent<Animator>().enabled=true;
		StartCoroutine("stopspraymachine");

	}

	/// <summary>
	/// After timer seconds it stops the stand, the sound and the drip sprite. It then moves the
	/// stand off and calls ironmachine when that tween ends.
	/// </summary>
	IEnumerator stopspraymachine()
				{
						waterdrop=true;
						yield return new WaitForSeconds(timer);
						GameObject.Find("stand").GetComponent<Animator>().enabled=false;
						GameObject.Find("Shawer").GetComponent<AudioSource>().Stop();
						GameObject.Find("water-drop-of-machine").GetComponent<Animator>().enabled=false;
						GameObject.Find("water-drop-of-machine").GetComponent<SpriteRenderer>().enabled=false;
						yield return new WaitForSeconds(0.2f);

						iTween.MoveTo(GameObject.Find("stand"),iTween.Hash("position",new Vector3(-4.49f,3.88f,-12.5f),"delay",1f,"time",1f,"islocal",true,"oncomplete","ironmachine","oncompletetarget",gameObject));
						ON.SetActive(false);
		}

	IEnumerator ironmachine() 
		{
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find("iron-machine"),iTween.Hash("position",new Vector3(-1.3744f,4.3f,-12.5f),"delay",1f,"time",1f,"islocal",true));
			yield return new WaitForSeconds(1f);
			// The tween above waits 1 s, so this button shows as the iron starts to come down.
			ironmachine_onbutton.SetActive(true);
			GameObject.Find("ironmachine_On").GetComponent<Animator>().enabled=true;

		}

	/// <summary>
	/// Lowers the iron to y 0.93 over 3 s after a 0.5 s delay, then calls iron_moveback. Turning
	/// off the button first keeps this from running twice.
	/// </summary>
	public void moveiron()
		{
			GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
			GameObject.Find("pressing machine").GetComponent<AudioSource>().Play();

			GameObject.Find("ironmachine_On").GetComponent<Animator>().enabled=false;
			GameObject.Find("ironmachine_On").GetComponent<Button>().enabled=false;
			iTween.MoveTo(GameObject.Find("iron-machine"),iTween.Hash("position",new Vector3(-1.3744f,0.93f,-12.5f),"delay",0.5f,"time",3f,"islocal",true,"oncomplete","iron_moveback","oncompletetarget",gameObject));
		}

	/// <summary>
	/// Starts a new move every 0.5 s, alternating between y 4.3 and 0.93, each with a 0.5 s delay
	/// and a 3 s duration. It ends with a move up to y 7.17.
	/// </summary>
	IEnumerator iron_moveback()
		{
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("Steam").GetComponent<ParticleSystem>().Play();
			// From here on, Update fades the drops out.
			waterdrop1=true;
			iTween.MoveTo(GameObject.Find("iron-machine"),iTween.Hash("position",new Vector3(-1.3744f,4.3f,-12.5f),"delay",0.5f,"time",3f,"islocal",true));
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(GameObject.Find("iron-machine"),iTween.Hash("position",new Vector3(-1.3744f,0.93f,-12.5f),"delay",0.5f,"time",3f,"islocal",true));
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("smoke").GetComponent<SpriteRenderer>().enabled=true;
			iTween.MoveTo(GameObject.Find("iron-machine"),iTween.Hash("position",new Vector3(-1.3744f,4.3f,-12.5f),"delay",0.5f,"time",3f,"islocal",true));
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(GameObject.Find("iron-machine"),iTween.Hash("position",new Vector3(-1.3744f,0.93f,-12.5f),"delay",0.5f,"time",3f,"islocal",true));
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(GameObject.Find("iron-machine"),iTween.Hash("position",new Vector3(-1.3744f,4.3f,-12.5f),"delay",0.5f,"time",3f,"islocal",true));
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(GameObject.Find("iron-machine"),iTween.Hash("position",new Vector3(-1.3744f,0.93f,-12.5f),"delay",0.5f,"time",3f,"islocal",true));
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(GameObject.Find("iron-machine"),iTween.Hash("position",new Vector3(-1.3744f,7.17f,-12.5f),"delay",0.5f,"time",3f,"islocal",true));
			GameObject.Find("smoke").GetComponent<SpriteRenderer>().enabled=false;
			yield return new WaitForSeconds(1f);
			GameObject.Find("Steam").GetComponent<ParticleSystem>().Stop();
			GameObject.Find("pressing machine").GetComponent<AudioSource>().Stop();

			GameObject.Find("power").GetComponent<ParticleSystem>().Play();
			GameObject.Find("power1").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(1f);
			// Local position in the next button's parent space, reached 0.5 s after this call.
			iTween.MoveTo(GameObject.Find("nextbutton"),iTween.Hash("position",new Vector3(402f,12f,0f),"delay",0.5f,"time",1f,"islocal",true));
			GameObject.Find("power1").GetComponent<ParticleSystem>().Stop();
			GameObject.Find("power").GetComponent<ParticleSystem>().Stop();
		}
	public void nextscene()
		{
			GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
			DorbeVan.ShowInterstitial();
			// Shows child 1, which Start hid.
			transform.GetChild(1).gameObject.SetActive(true);
		}
	
	}
