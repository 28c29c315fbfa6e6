/*
 * Lets the user drag this object with the mouse while the cursor is hidden, raising the down, move
 * and up events at each stage. On press it also starts particles, sound or an animation depending
 * on the object's name, and records the start position in GameManager. On release it moves the
 * object back to that recorded position.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]

public class Drag : MonoBehaviour
{
	public GameObject shawer_sound;
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	private Vector3 screenPoint;
	private Vector3 offset;

	void OnMouseDown()
	{
		// Keeping the gap between the object and the cursor's world point lets OnMouseDrag move
		// the object without it jumping to centre on the cursor.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		Cursor.visible = false;

		if (ActionDownEvent != null)
			ActionDownEvent();
		// Objects named showrr, showrr2 and showrr3 each start their own particle system, found by
		// name, and play the shared shawer_sound clip.
		if (gameObject.transform.name =="showrr") {
			GameObject.Find ("shower_particl").GetComponent<ParticleSystem> ().Play ();
			shawer_sound.GetComponent<AudioSource> ().Play ();
		}
			if (gameObject.transform.name == "showrr2") {
				GameObject.Find ("shower_particl2").GetComponent<ParticleSystem> ().Play ();
				shawer_sound.GetComponent<AudioSource> ().Play ();
			}
				if (gameObject.transform.name == "showrr3") {
					GameObject.Find ("shower_particl3").GetComponent<ParticleSystem> ().Play ();
					shawer_sound.GetComponent<AudioSource> ().Play ();
				}
		if (gameObject.transform.name == "sessior") {
			
			GameObject.Find("sessior").GetComponent<Animator>().enabled = true;
				}
		// OnMouseUp returns the object to this stored position.
		GameManager.Instance.is_old_position = gameObject.transform.position;
	}

	void OnMouseDrag()
	{


		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;

		if (ActionMoveEvent != null)
			ActionMoveEvent();

		// s_1 and s_2 use the same bounds, and every side is strict: a position of (0, -1) logs,
		// while x of exactly 2.576 does not.
		if (gameObject.transform.name == "s_1") {
			if (gameObject.transform.position.x > -2.605f) {
				if (gameObject.transform.position.x < 2.576f) {
					if (gameObject.transform.position.y > -2.352f) {
						if (gameObject.transform.position.y < -0.281f) {

							Debug.Log ("object in rect");

						}
					}
				}
			}
		} else if (gameObject.transform.name == "s_2") {
			if (gameObject.transform.position.x > -2.605f) {
				if (gameObject.transform.position.x < 2.576f) {
					if (gameObject.transform.position.y > -2.352f) {
						if (gameObject.transform.position.y < -0.281f) {
							Debug.Log ("object in rect");

						}
					}
				}
			}
		}

	}

	void OnMouseUp()
	{ 
		Cursor.visible = true;

		if (ActionUpEvent != null)
			ActionUpEvent();
		
		// Because this runs on every release, a drag never leaves the object in a new place.
		gameObject.transform.position = GameManager.Instance.is_old_position;
	}
}
