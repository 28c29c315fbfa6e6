/*
 * Keeps one shared set of selection values and counters that the scene scripts reach through
 * Instance; because it is held in a static field and is not a MonoBehaviour, its values stay
 * across scene loads.
 */
using UnityEngine;

public class GameManager  {

	static GameManager instance;


	public int selection;
	public int colorselection;
	public int selected_color;
	public int sketch1_machine_animation_counter;
	public int sketch2_machine_animation_counter; 
	public int sketch1_stiching_dot_counter;
	public int sketch2_stiching_dot_counter;
	public int spraycount;
	public int shape1;
	public int shape2;
	public int shape1counter;
	public int shape2counter;
	public int dressup_counter;
	public int selected_belt1;
	public int selected_belt2;
	public int selected_texture1;
	public int selected_texture2;

	public Vector3 is_old_position;
	GameManager()
	{
	}

	public static GameManager Instance
	{
		get {
			// The object is created on the first read, and later reads return that same object.
			if (instance == null) {
				instance = new GameManager ();
			}
			return GameManager.instance;
		}
	}



}
