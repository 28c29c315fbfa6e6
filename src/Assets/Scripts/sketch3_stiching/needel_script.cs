/*
 * Reveals stitch dots as the needle's trigger touches them and counts them per sketch in the
 * shared GameManager. Once a sketch's count reaches its threshold, buttoncome runs one second
 * later to stop the sewing sound, play feedback and slide the next button in, choosing the branch
 * by GameManager's selection.
 */
using UnityEngine;

public class needel_script : MonoBehaviour {

	public bool check;

	// Use this for initialization
	void Start () {
		check=false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="dot")
		{
			Debug.Log ("spriterenderon ho gya hy");
			col.gameObject.GetComponent<SpriteRenderer>().enabled=true;
			// Disabling the collider stops a revealed dot from being counted again on a later
			// touch.
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			GameManager.Instance.sketch1_stiching_dot_counter++;
			Debug.Log (GameManager.Instance.sketch1_stiching_dot_counter);
			if(GameManager.Instance.sketch1_stiching_dot_counter >=102 )
			{
				// Invoke looks the method up by name, so renaming buttoncome breaks this call
				// without a compile error.
				Invoke ("buttoncome",1f);
			}
		}
		if(col.gameObject.tag=="shape2_dot")
		{
			Debug.Log ("spriterenderon ho gya hy");
			col.gameObject.GetComponent<SpriteRenderer>().enabled=true;
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			GameManager.Instance.sketch2_stiching_dot_counter++;
			Debug.Log (GameManager.Instance.sketch2_stiching_dot_counter);
			if(GameManager.Instance.sketch2_stiching_dot_counter >=109 )
			{
				Invoke ("buttoncome",1f);
			}
		}
	}

	public void buttoncome()
	{
		if (GameManager.Instance.selection == 1) 
		{
			// Find only returns active objects; if one of these names is missing, GetComponent is
			// called on null and throws.
			GameObject.Find ("1").GetComponent<Animator> ().enabled=false;
			GameObject.Find ("Sewing Machine").GetComponent<AudioSource>().Stop();
			GameObject.Find ("Clik_1").GetComponent<AudioSource>().Play();
			GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
			// The position is local to the parent, and the one-second delay plus one-second move
			// lands the button about three seconds after the last dot.
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("position",new Vector3(394f,194f,0f),"delay",1f,"time",1f,"islocal",true));// done btn came

		}

		if (GameManager.Instance.selection == 2)//second sketch stiching
		{
			GameObject.Find ("Sewing Machine").GetComponent<AudioSource>().Stop();
			GameObject.Find ("Clik_1").GetComponent<AudioSource>().Play();
			GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("1").GetComponent<Animator> ().enabled=false;
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("position",new Vector3(394f,194f,0f),"delay",1f,"time",1f,"islocal",true));// done btn came

		}
	}
}
