/*
 * Runs the dress-up scene. On load it shows the dress the player chose earlier, reading the
 * selection, belt, texture and color indices from GameManager.Instance, and slides a greeting
 * banner in and out. UI buttons call the change methods, which put the chosen sprite from an
 * inspector array on an accessory renderer and play a sound and particles. They also call the
 * panel methods, which show one accessory panel, stop that tab's Animator and count clicks in
 * GameManager.Instance.dressup_counter; on the fourth click the next button slides into view, and
 * nextscene then activates the second child. Leaving the scene is driven by the shared PlayerPrefs
 * key "load": Update loads MainMenu once it reads 1, the value the loading script writes when its
 * bar fills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Wired in the inspector: each accessory kind has a sprite array, a target GameObject with a
/// SpriteRenderer, a panel and a particle system. The change methods index the array with the
/// button's argument, so an index at or past the array's length throws.
/// </summary>
public class dressup_script : MonoBehaviour {

	public GameObject neckless_button;
	public GameObject glasses_button;
	public GameObject shoes_button;
	public GameObject bags_button;
	

	public Sprite[]necklesses;
	public Sprite[]glasses;
	public Sprite[]shoses;
	public Sprite[]bags;
	public Sprite[]earrings;
	public Sprite[]hats;


	/// <summary>
	/// Renderers that display the current pick; each change method swaps the sprite and then
	/// enables the renderer, so an item that starts hidden appears on its first pick.
	/// </summary>
	public GameObject neckless;
	public GameObject glass;
	public GameObject shose;
	public GameObject bag;
	public GameObject earring;
	public GameObject hat;

	/// <summary>
	/// Exactly one of these six panels is left active after any panel method, because each method
	/// sets all six explicitly.
	/// </summary>
	public GameObject neckless_panal;
	public GameObject glasses_panal;
	public GameObject shoes_panal;
	public GameObject bags_panal;
	public GameObject earring_panal;
	public GameObject hats_panal;
	public GameObject grid_particals;
	public GameObject change_sound;
	public GameObject neckless_particals;
	public GameObject shoes_particals;
	public GameObject glasses_particals;
	public GameObject bags_particals;
	/// <summary>
	/// Played together with the next button's slide-in when the panel-click count reaches four.
	/// </summary>
	public GameObject finish_partical;

	/// <summary>
	/// Belts and textures are indexed by GameManager's selected_belt1/2 and selected_texture1/2;
	/// both dresses share beltsss, while each dress has its own texture array.
	/// </summary>
	public Sprite[]beltsss;
	public Sprite[]s1_texture;
	public Sprite[]s2_texture;

	/// <summary>
	/// Six color variants per dress; selected_color 1..6 maps to index 0..5.
	/// </summary>
	public Sprite[]dress1;
	public Sprite[]dress2;

	/// <summary>
	/// Turns on the renderers of the chosen dress before Start assigns their sprites; a selection
	/// other than 1 or 2 leaves every renderer as set in the scene.
	/// </summary>
	void Awake()
	{
		if(GameManager.Instance.selection==1)
		{
			GameObject.Find("s_1").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("dress1_belt1").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("dress_1_texture").GetComponent<SpriteRenderer>().enabled = true;
		}


		else if(GameManager.Instance.selection==2)
		{

			GameObject.Find("s_2").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("dress2_belt1").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("dress_2_texture").GetComponent<SpriteRenderer>().enabled = true;
		}
	}
	// Use this for initialization
	void Start () {
		// Forces a 3:2 camera aspect regardless of the screen's own ratio.
		Camera.main.aspect = 3f/2f;
		// Clears a leftover 1 from the loading script; otherwise Update would read it on the first
		// frame and jump straight back to MainMenu.
		PlayerPrefs.SetInt ("load", 0);
		// The second child stays hidden until nextscene turns it on.
		transform.GetChild (1).gameObject.SetActive (false);

		// Restarts the panel-click count that reveals the next button.
		GameManager.Instance.dressup_counter = 0;

		if(GameManager.Instance.selection==1)
		{
			GameObject.Find ("s_1").GetComponent<SpriteRenderer> ().enabled = true;
			// Belt and texture come straight from GameManager indices; only the dress color goes
			// through the switch below.
			GameObject.Find ("dress1_belt1").GetComponent<SpriteRenderer> ().sprite = beltsss[GameManager.Instance.selected_belt1];
			GameObject.Find ("dress_1_texture").GetComponent<SpriteRenderer> ().sprite = s1_texture [GameManager.Instance.selected_texture1];


			// Maps color 1..6 to dress1[0..5], e.g. selected_color 3 shows dress1[2]; any other
			// value keeps the sprite already on s_1.
			switch (GameManager.Instance.selected_color) 
			{
			case 1:
				GameObject.Find ("s_1").GetComponent<SpriteRenderer> ().sprite = dress1 [0];
				break;

			case 2:
				GameObject.Find ("s_1").GetComponent<SpriteRenderer> ().sprite = dress1 [1];
				break;


			case 3:
				GameObject.Find ("s_1").GetComponent<SpriteRenderer> ().sprite = dress1 [2];
				break;


			case 4:
				GameObject.Find ("s_1").GetComponent<SpriteRenderer> ().sprite = dress1 [3];
				break;


			case 5:
				GameObject.Find ("s_1").GetComponent<SpriteRenderer> ().sprite = dress1 [4];
				break;


			case 6:
				GameObject.Find ("s_1").GetComponent<SpriteRenderer> ().sprite = dress1 [5];
				break;

			}
		}

		// Same steps for the second dress, using the *2 indices and dress2.
		if(GameManager.Instance.selection==2)
		{
			GameObject.Find ("s_2").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("dress2_belt1").GetComponent<SpriteRenderer> ().sprite = beltsss[GameManager.Instance.selected_belt2];
			GameObject.Find ("dress_2_texture").GetComponent<SpriteRenderer> ().sprite = s2_texture [GameManager.Instance.selected_texture2];

			switch (GameManager.Instance.selected_color) 
			{
			case 1:
				GameObject.Find ("s_2").GetComponent<SpriteRenderer> ().sprite = dress2 [0];
				break;

			case 2:
				GameObject.Find ("s_2").GetComponent<SpriteRenderer> ().sprite = dress2 [1];
				break;


			case 3:
				GameObject.Find ("s_2").GetComponent<SpriteRenderer> ().sprite = dress2 [2];
				break;


			case 4:
				GameObject.Find ("s_2").GetComponent<SpriteRenderer> ().sprite = dress2 [3];
				break;


			case 5:
				GameObject.Find ("s_2").GetComponent<SpriteRenderer> ().sprite = dress2 [4];
				break;


			case 6:
				GameObject.Find ("s_2").GetComponent<SpriteRenderer> ().sprite = dress2 [5];
				break;

			}
		}

		// Started by name, so the string must match the coroutine method exactly.
		StartCoroutine ("textmove");
	}

	void Update()
	{
		// Polled every frame; the key is reset to 0 before loading so the value does not stay 1 in
		// PlayerPrefs.
		if (PlayerPrefs.GetInt ("load") == 1) 
		{
			PlayerPrefs.SetInt ("load", 0);
			UnityEngine.SceneManagement.SceneManager.LoadScene ("MainMenu");
		}

	}


	/// <summary>
	/// Slides the banner to local x -1.5531 after a 0.2 s delay over 1 s and plays its sound, waits
	/// 2 s, then slides it off to local x 6.38 over 1 s.
	/// </summary>
	IEnumerator textmove()
	{
		iTween.MoveTo(GameObject.Find("Awesome its time to dressup"),iTween.Hash("position",new Vector3(-1.5531f ,0.6189f,0f),"delay",0.2f,"time",1f,"islocal",true));
		GameObject.Find ("Awesome ! its time to dressup").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (2f);
		iTween.MoveTo(GameObject.Find("Awesome its time to dressup"),iTween.Hash("position",new Vector3(6.38f,0.6189f,0f),"time",1f,"islocal",true));
	}

	//changing neckless and particals effects
	public void changeneckless(int selected_neckless)
	{
		// Sprite first, then enable, so the renderer never shows with an old or empty sprite.
		neckless.GetComponent<SpriteRenderer> ().sprite = necklesses [selected_neckless];
		neckless.GetComponent<SpriteRenderer>().enabled = true;
		change_sound.GetComponent<AudioSource>().Play();
		neckless_particals.GetComponent<ParticleSystem> ().Play ();
	}
	//changing glass and particals effects
	public void changeglass(int eyeglass)
	{
		glass.GetComponent<SpriteRenderer> ().sprite = glasses [eyeglass];
		glass.GetComponent<SpriteRenderer>().enabled = true;
		change_sound.GetComponent<AudioSource>().Play();
		glasses_particals.GetComponent<ParticleSystem> ().Play ();
	}
	//changing shose and particals effects
	public void changeshoes(int selected_shoes)
	{
		shose.GetComponent<SpriteRenderer> ().sprite = shoses [selected_shoes];
		shose.GetComponent<SpriteRenderer>().enabled = true;
		change_sound.GetComponent<AudioSource>().Play();
		shoes_particals.GetComponent<ParticleSystem> ().Play ();
	}

	//changing bag
	public void changebags(int selected_bag)
	{
		bag.GetComponent<SpriteRenderer> ().sprite = bags [selected_bag];
		bag.GetComponent<SpriteRenderer>().enabled = true;
		bags_particals.GetComponent<ParticleSystem> ().Play ();
		change_sound.GetComponent<AudioSource>().Play();
	}

	//changing hat
	public void changehat(int selected_hat)
	{
		// Hat and earring changes play bags_particals for their effect, as there is no separate
		// particle field for them.
		hat.GetComponent<SpriteRenderer> ().sprite = hats [selected_hat];
		hat.GetComponent<SpriteRenderer>().enabled = true;
		bags_particals.GetComponent<ParticleSystem> ().Play ();
		change_sound.GetComponent<AudioSource>().Play();
	}

	//changing earring 
	public void changeearring(int selected_earring)
	{
		earring.GetComponent<SpriteRenderer> ().sprite = earrings [selected_earring];
		earring.GetComponent<SpriteRenderer>().enabled = true;
		bags_particals.GetComponent<ParticleSystem> ().Play ();
		change_sound.GetComponent<AudioSource>().Play();
	}



	//necklesspanal
	public void necklesspanal()
	{
		// Shows this panel, hides the other five, disables the Animator on its own tab button and
		// leaves the other tabs animating.
		neckless_panal.SetActive (true);
		glasses_panal.SetActive (false);
		shoes_panal.SetActive (false);
		bags_panal.SetActive (false);
		hats_panal.SetActive (false);
		earring_panal.SetActive (false);

		GameObject.Find ("necless_button").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("glasses_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("shoes_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("bag_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("earrings_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("hat_button").GetComponent<Animator> ().enabled = true;
		change_sound.GetComponent<AudioSource>().Play();
		grid_particals.GetComponent<ParticleSystem> ().Play ();

		// Counts every panel click, repeats included. Because the test is equality, the next
		// button and finish particles fire only on the fourth click (e.g. necklace, necklace, hat,
		// bag) and not again afterwards.
		GameManager.Instance.dressup_counter++;

		if (GameManager.Instance.dressup_counter == 4) 
		{
			// The necklace and hat panels move the button to local (272, 233).
			iTween.MoveTo (GameObject.Find ("next_button"),iTween.Hash("position",new Vector3(272f,233f,0f),"time",1f,"islocal",true));
			finish_partical.GetComponent<ParticleSystem> ().Play ();
		}
	}

	/// <summary>
	/// Same steps as necklesspanal, with the hats panel shown and the hat tab's Animator off.
	/// </summary>
	public void hatspanal()//hats
	{
		hats_panal.SetActive (true);
		earring_panal.SetActive (false);
		neckless_panal.SetActive (false);
		glasses_panal.SetActive (false);
		shoes_panal.SetActive (false);
		bags_panal.SetActive (false);

		GameObject.Find ("necless_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("glasses_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("shoes_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("bag_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("earrings_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("hat_button").GetComponent<Animator> ().enabled = false;
		change_sound.GetComponent<AudioSource>().Play();
		grid_particals.GetComponent<ParticleSystem> ().Play ();

		GameManager.Instance.dressup_counter++;

		if (GameManager.Instance.dressup_counter == 4) 
		{
			iTween.MoveTo (GameObject.Find ("next_button"),iTween.Hash("position",new Vector3(272f,233f,0f),"time",1f,"islocal",true));
			finish_partical.GetComponent<ParticleSystem> ().Play ();
		}
	}

	/// <summary>
	/// Same steps as necklesspanal for earrings.
	/// </summary>
	public void earringpanal()
	{
		hats_panal.SetActive (false);
		earring_panal.SetActive (true);
		neckless_panal.SetActive (false);
		glasses_panal.SetActive (false);
		shoes_panal.SetActive (false);
		bags_panal.SetActive (false);

		GameObject.Find ("necless_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("glasses_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("shoes_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("bag_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("earrings_button").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("hat_button").GetComponent<Animator> ().enabled = true;
		change_sound.GetComponent<AudioSource>().Play();
		grid_particals.GetComponent<ParticleSystem> ().Play ();

		GameManager.Instance.dressup_counter++;

		if (GameManager.Instance.dressup_counter == 4) 
		{
			// The earring, glasses, shoes and bags panels move the button to local (386, 233)
			// instead of 272.
			iTween.MoveTo (GameObject.Find ("next_button"),iTween.Hash("position",new Vector3(386f,233f,0f),"time",1f,"islocal",true));
			finish_partical.GetComponent<ParticleSystem> ().Play ();
		}
	}

	/// <summary>
	/// Same steps as necklesspanal for glasses.
	/// </summary>
	public void glasspanal()
	{
		neckless_panal.SetActive (false);
		glasses_panal.SetActive (true);
		shoes_panal.SetActive (false);
		bags_panal.SetActive (false);
		hats_panal.SetActive (false);
		earring_panal.SetActive (false);

		GameObject.Find ("necless_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("glasses_button").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("shoes_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("bag_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("earrings_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("hat_button").GetComponent<Animator> ().enabled = true;
		change_sound.GetComponent<AudioSource>().Play();
		grid_particals.GetComponent<ParticleSystem> ().Play ();

		GameManager.Instance.dressup_counter++;

		if (GameManager.Instance.dressup_counter == 4) 
		{
			iTween.MoveTo (GameObject.Find ("next_button"),iTween.Hash("position",new Vector3(386f,233f,0f),"time",1f,"islocal",true));
			finish_partical.GetComponent<ParticleSystem> ().Play ();
		}
	}

	/// <summary>
	/// Same steps as necklesspanal for shoes.
	/// </summary>
	public void shoespanal()
	{
		neckless_panal.SetActive (false);
		glasses_panal.SetActive (false);
		shoes_panal.SetActive (true);
		bags_panal.SetActive (false);
		hats_panal.SetActive (false);
		earring_panal.SetActive (false);

		GameObject.Find ("necless_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("glasses_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("shoes_button").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("bag_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("earrings_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("hat_button").GetComponent<Animator> ().enabled = true;
		change_sound.GetComponent<AudioSource>().Play();
		grid_particals.GetComponent<ParticleSystem> ().Play ();

		GameManager.Instance.dressup_counter++;

		if (GameManager.Instance.dressup_counter == 4) 
		{
			iTween.MoveTo (GameObject.Find ("next_button"),iTween.Hash("position",new Vector3(386f,233f,0f),"time",1f,"islocal",true));
			finish_partical.GetComponent<ParticleSystem> ().Play ();
		}
	}

	/// <summary>
	/// Same steps as necklesspanal for bags.
	/// </summary>
	public void bagspanal()
	{
		neckless_panal.SetActive (false);
		glasses_panal.SetActive (false);
		shoes_panal.SetActive (false);
		bags_panal.SetActive (true);
		hats_panal.SetActive (false);
		earring_panal.SetActive (false);

		GameObject.Find ("necless_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("glasses_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("shoes_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("bag_button").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("earrings_button").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("hat_button").GetComponent<Animator> ().enabled = true;
		change_sound.GetComponent<AudioSource>().Play();
		grid_particals.GetComponent<ParticleSystem> ().Play ();

		GameManager.Instance.dressup_counter++;

		if (GameManager.Instance.dressup_counter == 4) 
		{
			iTween.MoveTo (GameObject.Find ("next_button"),iTween.Hash("position",new Vector3(386f,233f,0f),"time",1f,"islocal",true));
			finish_partical.GetComponent<ParticleSystem> ().Play ();
		}
	}

	/// <summary>
	/// Plays the click sound and reveals the second child that Start hid.
	/// </summary>
	public void nextscene()
	{
		change_sound.GetComponent<AudioSource>().Play();
		transform.GetChild (1).gameObject.SetActive (true);
	}
}
