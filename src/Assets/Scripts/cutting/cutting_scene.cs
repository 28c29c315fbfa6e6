/*
 * Runs the cutting step of a scene sequence. On start it slides a title in and out, then shows one
 * of two sketch layouts whose five piece sprites come from the chosen color set. The layout and
 * color come from GameManager.Instance.selection and selected_color, which are read again on every
 * call rather than cached. Each press of the layout's on-button runs the machine for a fixed time
 * through On_Machine, and machine_stop_animation counts the run; on the fifth run the pieces slide
 * apart and nextbutton shows child 1. Update loads the stitching scene once the PlayerPrefs key
 * "load" becomes 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cutting_scene : MonoBehaviour
{
    /// <summary>
    /// Sketch 1 piece sprites, one entry per color. shape_selection reads index selected_color - 1,
    /// so color 3 uses element 2, and each of these five arrays needs at least six entries for
    /// color 6 to resolve.
    /// </summary>
    public Sprite[] middle;
    public Sprite[] left_bottom;
    public Sprite[] left_up;
    public Sprite[] right_botom;
    public Sprite[] right_up;

    /// <summary>
    /// The same layout for sketch 2, indexed the same way. These sprites go on the objects named
    /// without hyphens (centerpiece, leftbottom and so on).
    /// </summary>
    public Sprite[] sketch2_middle;
    public Sprite[] sketch2_left_bottom;
    public Sprite[] sketch2_left_up;
    public Sprite[] sketch2_right_botom;
    public Sprite[] sketch2_right_up;

    /// <summary>
    /// Machine objects switched on by shape_selection for the matching selection.
    /// </summary>
    public GameObject sketch_1_machine;
    public GameObject sketch_2_machine;

    /// <summary>
    /// Buttons that start the machine. On_Machine disables their Button and Animator during a run,
    /// and machine_stop_animation turns them back on, or deactivates the button after the fifth
    /// run.
    /// </summary>
    public GameObject sketch_1_on_button;
    public GameObject sketch_2_on_button;

    void Start()
    {
        // Overrides the aspect computed from the screen with 3:2 (width / height = 1.5) on the
        // main camera.
        Camera.main.aspect = 1.5f;
        // Clears the flag that Update polls, so a leftover 1 can't jump to the stitching scene on
        // the first frame; Start runs before the first Update.
        PlayerPrefs.SetInt("load", 0);
        // Child 1 stays hidden until nextbutton activates it after the fifth cutting run.
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        // Slides the title in over 1.5 s in local space. Its oncomplete calls textmove on this
        // object by name, so renaming textmove breaks the chain.
        iTween.MoveTo(GameObject.Find("itstimetostartcutting"), iTween.Hash(
            "position", new Vector3(-1.3744f, 0.10112f, -12.5f),
            "time", 1.5f,
            "islocal", true,
            "oncomplete", "textmove",
            "oncompletetarget", gameObject
            ));
        GameObject.Find("its time to start cutting").GetComponent<AudioSource>().Play();
        // Both run counters start at zero each time this scene starts, so the five-run count
        // begins fresh.
        GameManager.Instance.sketch1_machine_animation_counter = 0;
        GameManager.Instance.sketch2_machine_animation_counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame. The flag is set back to 0 before LoadScene, so it is consumed once
        // and isn't seen again as a stale 1.
        if (PlayerPrefs.GetInt("load") == 1)
        {
            PlayerPrefs.SetInt("load", 0);
            SceneManager.LoadScene("stiching_scene");
        }
    }

    /// <summary>
    /// Called by iTween when the entry slide ends, 1.5 s after Start. It slides the title out to x
    /// = 6.51 over 1 s and schedules shape_selection for the moment that slide finishes, about 2.5
    /// s after Start.
    /// </summary>
    public void textmove()
    {
        iTween.MoveTo(GameObject.Find("itstimetostartcutting"), iTween.Hash(
            "position", new Vector3(6.51f, 0.10112f, -12.5f),
            "time", 1f,
            "islocal", true
            ));

        // Invoke finds the method by its string name, so shape_selection must keep this exact
        // spelling.
        Invoke("shape_selection", 1f);
    }

    /// <summary>
    /// Shows the chosen sketch and puts sprites on its five pieces. A selection other than 1 or 2
    /// shows nothing. A selected_color outside 1–6 matches no case, so the pieces are shown but
    /// keep whatever sprites they already had.
    /// </summary>
    public void shape_selection()
    {
        if (GameManager.Instance.selection == 1)
        {
            sketch_1_machine.SetActive(true);
            sketch_1_on_button.SetActive(true);

            // GameObject.Find returns only active objects, so these pieces must be active with
            // their renderers off; otherwise Find returns null. Turning the renderer on is what
            // makes each piece visible.
            GameObject.Find("center_piece").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("left-bottom").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("left-up").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("right-bottom").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("right-up").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("sketch1").GetComponent<SpriteRenderer>().enabled = true;

            switch (GameManager.Instance.selected_color)
            {
                // Color n maps to array index n - 1. For example, selected_color 4 puts middle[3],
                // left_bottom[3] and the matching entries of the other three arrays on the pieces.
                case 1:
                    GameObject.Find("center_piece").GetComponent<SpriteRenderer>().sprite = middle[0];
                    GameObject.Find("left-bottom").GetComponent<SpriteRenderer>().sprite = left_bottom[0];
                    GameObject.Find("left-up").GetComponent<SpriteRenderer>().sprite = left_up[0];
                    GameObject.Find("right-bottom").GetComponent<SpriteRenderer>().sprite = right_botom[0];
                    GameObject.Find("right-up").GetComponent<SpriteRenderer>().sprite = right_up[0];
                    break;
                case 2:
                    GameObject.Find("center_piece").GetComponent<SpriteRenderer>().sprite = middle[1];
                    GameObject.Find("left-bottom").GetComponent<SpriteRenderer>().sprite = left_bottom[1];
                    GameObject.Find("left-up").GetComponent<SpriteRenderer>().sprite = left_up[1];
                    GameObject.Find("right-bottom").GetComponent<SpriteRenderer>().sprite = right_botom[1];
                    GameObject.Find("right-up").GetComponent<SpriteRenderer>().sprite = right_up[1];
                    break;
                case 3:
                    GameObject.Find("center_piece").GetComponent<SpriteRenderer>().sprite = middle[2];
                    GameObject.Find("left-bottom").GetComponent<SpriteRenderer>().sprite = left_bottom[2];
                    GameObject.Find("left-up").GetComponent<SpriteRenderer>().sprite = left_up[2];
                    GameObject.Find("right-bottom").GetComponent<SpriteRenderer>().sprite = right_botom[2];
                    GameObject.Find("right-up").GetComponent<SpriteRenderer>().sprite = right_up[2];
                    break;
                case 4:
                    GameObject.Find("center_piece").GetComponent<SpriteRenderer>().sprite = middle[3];
                    GameObject.Find("left-bottom").GetComponent<SpriteRenderer>().sprite = left_bottom[3];
                    GameObject.Find("left-up").GetComponent<SpriteRenderer>().sprite = left_up[3];
                    GameObject.Find("right-bottom").GetComponent<SpriteRenderer>().sprite = right_botom[3];
                    GameObject.Find("right-up").GetComponent<SpriteRenderer>().sprite = right_up[3];
                    break;
                case 5:
                    GameObject.Find("center_piece").GetComponent<SpriteRenderer>().sprite = middle[4];
                    GameObject.Find("left-bottom").GetComponent<SpriteRenderer>().sprite = left_bottom[4];
                    GameObject.Find("left-up").GetComponent<SpriteRenderer>().sprite = left_up[4];
                    GameObject.Find("right-bottom").GetComponent<SpriteRenderer>().sprite = right_botom[4];
                    GameObject.Find("right-up").GetComponent<SpriteRenderer>().sprite = right_up[4];
                    break;
                case 6:
                    GameObject.Find("center_piece").GetComponent<SpriteRenderer>().sprite = middle[5];
                    GameObject.Find("left-bottom").GetComponent<SpriteRenderer>().sprite = left_bottom[5];
                    GameObject.Find("left-up").GetComponent<SpriteRenderer>().sprite = left_up[5];
                    GameObject.Find("right-bottom").GetComponent<SpriteRenderer>().sprite = right_botom[5];
                    GameObject.Find("right-up").GetComponent<SpriteRenderer>().sprite = right_up[5];
                    break;
            }
        }

        // Sketch 2's pieces are found by hyphen-free names, which are separate objects from sketch
        // 1's. They take sprites from the sketch2_ arrays with the same n - 1 indexing.
        if (GameManager.Instance.selection == 2)
        {
            sketch_2_machine.SetActive(true);
            sketch_2_on_button.SetActive(true);
            GameObject.Find("centerpiece").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("leftbottom").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("leftup").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("rightbottom").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("rightup").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("sketch2").GetComponent<SpriteRenderer>().enabled = true;
            switch (GameManager.Instance.selected_color)
            {
                case 1:
                    GameObject.Find("centerpiece").GetComponent<SpriteRenderer>().sprite = sketch2_middle[0];
                    GameObject.Find("leftbottom").GetComponent<SpriteRenderer>().sprite = sketch2_left_bottom[0];
                    GameObject.Find("leftup").GetComponent<SpriteRenderer>().sprite = sketch2_left_up[0];
                    GameObject.Find("rightbottom").GetComponent<SpriteRenderer>().sprite = sketch2_right_botom[0];
                    GameObject.Find("rightup").GetComponent<SpriteRenderer>().sprite = sketch2_right_up[0];
                    break;
                case 2:
                    GameObject.Find("centerpiece").GetComponent<SpriteRenderer>().sprite = sketch2_middle[1];
                    GameObject.Find("leftbottom").GetComponent<SpriteRenderer>().sprite = sketch2_left_bottom[1];
                    GameObject.Find("leftup").GetComponent<SpriteRenderer>().sprite = sketch2_left_up[1];
                    GameObject.Find("rightbottom").GetComponent<SpriteRenderer>().sprite = sketch2_right_botom[1];
                    GameObject.Find("rightup").GetComponent<SpriteRenderer>().sprite = sketch2_right_up[1];
                    break;
                case 3:
                    GameObject.Find("centerpiece").GetComponent<SpriteRenderer>().sprite = sketch2_middle[2];
                    GameObject.Find("leftbottom").GetComponent<SpriteRenderer>().sprite = sketch2_left_bottom[2];
                    GameObject.Find("leftup").GetComponent<SpriteRenderer>().sprite = sketch2_left_up[2];
                    GameObject.Find("rightbottom").GetComponent<SpriteRenderer>().sprite = sketch2_right_botom[2];
                    GameObject.Find("rightup").GetComponent<SpriteRenderer>().sprite = sketch2_right_up[2];
                    break;
                case 4:
                    GameObject.Find("centerpiece").GetComponent<SpriteRenderer>().sprite = sketch2_middle[3];
                    GameObject.Find("leftbottom").GetComponent<SpriteRenderer>().sprite = sketch2_left_bottom[3];
                    GameObject.Find("leftup").GetComponent<SpriteRenderer>().sprite = sketch2_left_up[3];
                    GameObject.Find("rightbottom").GetComponent<SpriteRenderer>().sprite = sketch2_right_botom[3];
                    GameObject.Find("rightup").GetComponent<SpriteRenderer>().sprite = sketch2_right_up[3];
                    break;
                case 5:
                    GameObject.Find("centerpiece").GetComponent<SpriteRenderer>().sprite = sketch2_middle[4];
                    GameObject.Find("leftbottom").GetComponent<SpriteRenderer>().sprite = sketch2_left_bottom[4];
                    GameObject.Find("leftup").GetComponent<SpriteRenderer>().sprite = sketch2_left_up[4];
                    GameObject.Find("rightbottom").GetComponent<SpriteRenderer>().sprite = sketch2_right_botom[4];
                    GameObject.Find("rightup").GetComponent<SpriteRenderer>().sprite = sketch2_right_up[4];
                    break;
                case 6:
                    GameObject.Find("centerpiece").GetComponent<SpriteRenderer>().sprite = sketch2_middle[5];
                    GameObject.Find("leftbottom").GetComponent<SpriteRenderer>().sprite = sketch2_left_bottom[5];
                    GameObject.Find("leftup").GetComponent<SpriteRenderer>().sprite = sketch2_left_up[5];
                    GameObject.Find("rightbottom").GetComponent<SpriteRenderer>().sprite = sketch2_right_botom[5];
                    GameObject.Find("rightup").GetComponent<SpriteRenderer>().sprite = sketch2_right_up[5];
                    break;
            }
        }
    }

    /// <summary>
    /// Handler for the on-button. It starts the machine animation, the laser sprite, the sounds and
    /// the particles. It also disables the button's Button and Animator, so a second press can't
    /// queue another Invoke before the run ends.
    /// </summary>
    public void On_Machine()
    {
        if (GameManager.Instance.selection == 1)
        {
            GameObject.Find("Cuttingmachine").GetComponent<Animator>().enabled = true;
            GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
            sketch_1_on_button.GetComponent<Button>().enabled = false;
            sketch_1_on_button.GetComponent<Animator>().enabled = false;
            GameObject.Find("laser-light").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("laser cutting").GetComponent<AudioSource>().Play();
            GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
            // Sketch 1 runs for 5 s and sketch 2 for 3.4 s. machine_stop_animation reads selection
            // again when it fires, so selection must not change during a run or the wrong branch
            // stops.
            Invoke("machine_stop_animation", 5f);
        }
        if (GameManager.Instance.selection == 2)
        {
            GameObject.Find("Cuttingmachine_shape2").GetComponent<Animator>().enabled = true;
            GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
            sketch_2_on_button.GetComponent<Button>().enabled = false;
            sketch_2_on_button.GetComponent<Animator>().enabled = false;
            GameObject.Find("laser-light").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("laser cutting").GetComponent<AudioSource>().Play();
            GameObject.Find("Gud1").GetComponent<ParticleSystem>().Play();
            Invoke("machine_stop_animation", 3.4f);
        }
    }

    /// <summary>
    /// Ends one run, counts it and unlocks the button. For example, the fifth call moves the
    /// counter from 4 to 5, which meets the &gt;= 5 check and starts the separation instead of
    /// waiting for another press.
    /// </summary>
    public void machine_stop_animation()
    {
        if (GameManager.Instance.selection == 1)
        {
            GameObject.Find("Cuttingmachine").GetComponent<Animator>().enabled = false;
            GameObject.Find("Clik_1").GetComponent<AudioSource>().Stop();
            GameManager.Instance.sketch1_machine_animation_counter++;
            sketch_1_on_button.GetComponent<Button>().enabled = true;
            sketch_1_on_button.GetComponent<Animator>().enabled = true;
            GameObject.Find("laser-light").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("laser cutting").GetComponent<AudioSource>().Stop();
            GameObject.Find("Gud").GetComponent<ParticleSystem>().Stop();
            // The check uses >= rather than ==, so a counter already past 5 still takes this
            // branch; the button is deactivated here, so no further presses reach it.
            if (GameManager.Instance.sketch1_machine_animation_counter >= 5)
            {
                // The click sound and particles, stopped a few lines above, start again while the
                // pieces move apart.
                sketch_1_on_button.SetActive(false);
                GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
                GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                // Three pieces wait 1 s and then move for 1 s, in coordinates local to their
                // parents, so they land 2 s after this call.
                iTween.MoveTo(GameObject.Find("left-bottom"), iTween.Hash(
                     "position", new Vector3(1.946f, -0.02f, 0f),
                     "delay", 1f,
                     "time", 1f,
                     "islocal", true
                     ));
                iTween.MoveTo(GameObject.Find("left-up"), iTween.Hash(
                    "position", new Vector3(1.706f, 0.28f, 0f),
                     "delay", 1f,
                     "time", 1f,
                     "islocal", true
                    ));
                iTween.MoveTo(GameObject.Find("right-bottom"), iTween.Hash(
                     "position", new Vector3(1.237f, -0.139f, 0f),
                     "delay", 1f,
                     "time", 1f,
                     "islocal", true
                     ));
                // right-up has no delay and moves in 0.35 s. Its oncomplete triggers nextbutton,
                // so child 1 appears 0.35 + 2 = 2.35 s after this call, shortly after the other
                // pieces land at 2 s.
                iTween.MoveTo(GameObject.Find("right-up"), iTween.Hash(
                    "position", new Vector3(2.066f, 0.32f, 0f),

                    "time", 0.35f,
                    "islocal", true,
                    "oncomplete", "nextbutton",
                    "oncompletetarget", gameObject
                    ));
            }
        }

        // Sketch 2 follows the same flow with its own counter, machine object and Gud1 particles.
        // The Clik_1, laser-light and laser cutting objects are shared by both sketches.
        if (GameManager.Instance.selection == 2)
        {
            GameObject.Find("Cuttingmachine_shape2").GetComponent<Animator>().enabled = false;
            GameObject.Find("Clik_1").GetComponent<AudioSource>().Stop();
            GameManager.Instance.sketch2_machine_animation_counter++;
            sketch_2_on_button.GetComponent<Button>().enabled = true;
            sketch_2_on_button.GetComponent<Animator>().enabled = true;
            GameObject.Find("laser-light").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("laser cutting").GetComponent<AudioSource>().Stop();
            GameObject.Find("Gud1").GetComponent<ParticleSystem>().Stop();

            // The fifth sketch 2 run separates the pieces in the same way, with sketch 2's own
            // target positions.
            if (GameManager.Instance.sketch2_machine_animation_counter >= 5)
            {
                sketch_2_on_button.SetActive(false);
                GameObject.Find("Clik_1").GetComponent<AudioSource>().Play();
                GameObject.Find("Gud1").GetComponent<ParticleSystem>().Play();
                iTween.MoveTo(GameObject.Find("leftbottom"), iTween.Hash(
                     "position", new Vector3(1.915f, -0.07f, 0f),
                     "delay", 1f,
                     "time", 1f,
                     "islocal", true
                     ));
                iTween.MoveTo(GameObject.Find("leftup"), iTween.Hash(
                     "position", new Vector3(1.915f, 0.24f, 0f),
                     "delay", 1f,
                     "time", 1f,
                     "islocal", true
                     ));
                iTween.MoveTo(GameObject.Find("rightbottom"), iTween.Hash(
                    "position", new Vector3(1.675f, -0.08f, 0f),
                     "delay", 1f,
                     "time", 1f,
                     "islocal", true
                     ));
                // Same timing as sketch 1: rightup's 0.35 s move ends first and fires nextbutton,
                // while the other three pieces finish at 2 s.
                iTween.MoveTo(GameObject.Find("rightup"), iTween.Hash(
                    "position", new Vector3(1.675f, 0.26f, 0f),

                    "time", 0.35f,
                    "islocal", true,
                    "oncomplete", "nextbutton",
                    "oncompletetarget", gameObject
                    ));
            }
        }
    }

    /// <summary>
    /// Reached by name through iTween's oncomplete. It waits 2 s and then activates child 1, the
    /// child that Start hid.
    /// </summary>
    IEnumerator nextbutton()
    {
        yield return new WaitForSeconds(2f);
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
    }
}
