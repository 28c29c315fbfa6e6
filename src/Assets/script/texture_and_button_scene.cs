/*
 * Drives the belt, button-sewing and texture step for the sketch chosen earlier, using
 * GameManager's selection and colour. Awake and Start show the chosen dress sprite and its belt
 * button. Picking a belt reveals the sewing button, and each threadanimation call then advances a
 * needle animation one frame, counting to 136. At 136 the texture button appears. Picking a
 * texture starts a timed coroutine that sets a flag, and Update reads that flag to fade the
 * texture in a little each frame. Selections go back into GameManager, and a PlayerPrefs "load"
 * flag of 1 moves to the "dress_up" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class texture_and_button_scene : MonoBehaviour {
    /// <summary>
    /// The dress arrays are indexed by selected_color minus one. Belt and texture arrays are
    /// indexed directly by the int a button passes in, so that int must fall inside the array.
    /// </summary>
    public Sprite[] shape1_dress, shape2_dress, shape1_texture, shape2_texture,belts;
    public GameObject st1, st2, blt1, blt2, dress1_belt_btn, dress1_texture_btn, dress1_belt_panal, dress1_texture_panal, dress2_belt_btn, dress2_texture_btn, dress2_belt_panal, dress2_texture_panal;
    /// <summary>
    /// Set by the texture coroutines. While true, Update raises the matching texture's alpha every
    /// frame.
    /// </summary>
    public bool dress1_machine_on=false, dress2_machine_on=false;
    public GameObject change_sound;

    public GameObject finish_partical;

    /// <summary>
    /// Step counter for threadanimation, running from 0 up to 136. Each range of values selects one
    /// animation phase.
    /// </summary>
    private int buttonButtonCount;

    public GameObject needle;
    public GameObject buttonCD;
    public GameObject button;
    public GameObject buttonCU;
    /// <summary>
    /// A clone of needle, used for the second half of the sewing sequence (phases 4–6).
    /// </summary>
    private GameObject needle2;

    /// <summary>
    /// The offsets in threadanimation (15, 51, 68, 83, 119, 136) line up only when these lists hold
    /// 15, 36 and 17 sprites, in that order.
    /// </summary>
    public List<Sprite> arrayOfNeedleAnimation1 = new List<Sprite>();
    public List<Sprite> arrayOfNeedleAnimation2 = new List<Sprite>();
    public List<Sprite> arrayOfNeedleAnimation3 = new List<Sprite>();
    public GameObject sweing_button;
    private void Awake()
    {
        // Instantiate with no parent puts the clone at the scene root. It stays hidden until phase
        // 4, and this position is only a starting place.
        needle2 = Instantiate(needle);
        needle2.GetComponent<SpriteRenderer>().enabled = false;
        needle2.GetComponent<SpriteRenderer>().transform.position = new Vector3(-3.85f, -0.25f, 0);
        // The texture button stays hidden until the sewing sequence reaches step 136.
        dress1_texture_btn.SetActive(false);
        if (GameManager.Instance.selection == 1) {
            dress1_belt_btn.SetActive(true);
        }
        else if (GameManager.Instance.selection == 2) {
            dress2_belt_btn.SetActive(true);
        }
    }
    void Start () {
        Camera.main.aspect = 1.5f;
        PlayerPrefs.SetInt("load", 0);
        // Child 1 stays hidden until nextscene shows it.
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        dress1_machine_on = false;
        dress2_machine_on = false;
        // StartCoroutine with a string looks the method up by name, so the string must match the
        // textmove coroutine exactly.
        StartCoroutine("textmove");
        if (GameManager.Instance.selection == 1) {
            dress1_belt_btn.SetActive(true);
            GameObject.Find("s_1").GetComponent<SpriteRenderer>().enabled = true;
            // Colour 1–6 picks shape1_dress[colour − 1]. For example, colour 2 uses index 1. Any
            // other value leaves the sprite as set in the scene.
            switch (GameManager.Instance.selected_color) {
                case 1:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1_dress[0];
                    break;
                case 2:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1_dress[1];
                    break;
                case 3:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1_dress[2];
                    break;
                case 4:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1_dress[3];
                    break;
                case 5:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1_dress[4];
                    break;
                case 6:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1_dress[5];
                    break;
            }
        }
        if (GameManager.Instance.selection == 2) {
            dress2_belt_btn.SetActive(true);
            GameObject.Find("s_2").GetComponent<SpriteRenderer>().enabled = true;
            switch (GameManager.Instance.selected_color) {
                case 1:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2_dress[0];
                    break;
                case 2:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2_dress[1];
                    break;
                case 3:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2_dress[2];
                    break;
                case 4:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2_dress[3];
                    break;
                case 5:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2_dress[4];
                    break;
                case 6:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2_dress[5];
                    break;
            }
        }
    }
    private void Update() {
        // Cleared before loading so that only one LoadScene call is made.
        if (PlayerPrefs.GetInt("load") == 1) {
            PlayerPrefs.SetInt("load", 0);
            SceneManager.LoadScene("dress_up");
        }
        // Alpha rises 0.002 per frame, and RGB is forced to white. Because the rate is per frame,
        // speed depends on frame rate: at 60 fps, a texture starting at alpha 0 gains 0.12 per
        // second and reaches 1 after about 500 frames, roughly 8.3 s.
        if (dress1_machine_on) {
            GameObject.Find("dress1_texture1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("dress1_texture1").GetComponent<SpriteRenderer>().color.a + 0.002f);
        }
        if (dress2_machine_on) {
            GameObject.Find("dress2_texture1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("dress2_texture1").GetComponent<SpriteRenderer>().color.a + 0.002f);
        }
    }
    IEnumerator textmove() {
        // Banner "6" slides in after 0.2 s and takes 1.5 s. The 2 s wait then holds it on screen
        // briefly before it slides out over 1 s.
        iTween.MoveTo(GameObject.Find("6"), iTween.Hash("position", new Vector3(-0.0661f, -0.2204f, 0f), "delay", 0.2f, "time", 1.5f, "islocal", true));
        GameObject.Find("design your dress with beautiful texture").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(GameObject.Find("6"), iTween.Hash("position", new Vector3(8.74f, -0.2204f, 0f), "time", 1f, "islocal", true));

    }
    /// <summary>
    /// Button callback for a belt index. Besides showing the belt, it reveals the sewing button and
    /// the needle, which starts the threadanimation sequence, and it hides the belt button and
    /// panel so a belt can't be picked twice.
    /// </summary>
    public void change_dress1_belt(int dressbelt) {
        change_sound.GetComponent<AudioSource>().Play();
        finish_partical.GetComponent<ParticleSystem>().Play();
        // belts[dressbelt] throws if the index falls outside the array.
        blt1.GetComponent<SpriteRenderer>().sprite = belts[dressbelt];
        sweing_button.SetActive(true);
        needle.GetComponent<SpriteRenderer>().enabled = true;
        dress1_belt_btn.SetActive(false); dress1_belt_panal.SetActive(false); blt1.GetComponent<SpriteRenderer>().enabled = true;
        GameManager.Instance.selected_belt1 = dressbelt;
    }
    /// <summary>
    /// Records the texture, then starts the fade-in coroutine by name. The texture renderer is
    /// enabled here, but Update fades its alpha up.
    /// </summary>
    public void change_dress1_texture(int dress1texture) {
        change_sound.GetComponent<AudioSource>().Play();
        finish_partical.GetComponent<ParticleSystem>().Play();
        st1.GetComponent<SpriteRenderer>().sprite = shape1_texture[dress1texture];
        st1.GetComponent<SpriteRenderer>().enabled = true;
        GameManager.Instance.selected_texture1 = dress1texture;
        StartCoroutine("dress1_texture_start");
    }
    /// <summary>
    /// Same as change_dress1_belt, but for dress 2's belt renderer and panels.
    /// </summary>
    public void change_dress2_belt(int dressbelt2) {
        change_sound.GetComponent<AudioSource>().Play();
        finish_partical.GetComponent<ParticleSystem>().Play();
        Debug.Log("hello");
        blt2.GetComponent<SpriteRenderer>().sprite = belts[dressbelt2];
        dress2_belt_btn.SetActive(false); dress2_belt_panal.SetActive(false);
        sweing_button.SetActive(true);
        needle.GetComponent<SpriteRenderer>().enabled = true;
        blt2.GetComponent<SpriteRenderer>().enabled = true;
        GameManager.Instance.selected_belt2 = dressbelt2;
    }
    public void change_dress2_texture(int dress2texture) {
        change_sound.GetComponent<AudioSource>().Play();
        finish_partical.GetComponent<ParticleSystem>().Play();
        st2.GetComponent<SpriteRenderer>().sprite = shape2_texture[dress2texture];
        st2.GetComponent<SpriteRenderer>().enabled = true;
        GameManager.Instance.selected_texture2 = dress2texture;
        StartCoroutine("dress2_texture_start");
    }
    /// <summary>
    /// Disables the Animator on "belt_dress1", then opens the belt panel and closes the texture
    /// panel, so only one panel shows at a time.
    /// </summary>
    public void dress1_button_panal_on() {
        change_sound.GetComponent<AudioSource>().Play();
        GameObject.Find("belt_dress1").GetComponent<Animator>().enabled = false;
        dress1_belt_panal.SetActive(true);
        dress1_texture_panal.SetActive(false);
        
    }
    public void dress1_texture_panal_on() {
        GameObject.Find("texture_dress1").GetComponent<Animator>().enabled = false;
        change_sound.GetComponent<AudioSource>().Play();
        dress1_belt_panal.SetActive(false);
        dress1_texture_panal.SetActive(true);
    }
    public void dress2_button_panal_on() {
        GameObject.Find("belt_dress2").GetComponent<Animator>().enabled = false;
        dress2_texture_panal.SetActive(false);
        change_sound.GetComponent<AudioSource>().Play();
        dress2_belt_panal.SetActive(true);
    }
    public void dress2_texture_panal_on() {
        GameObject.Find("texture_dress2").GetComponent<Animator>().enabled = false;
        change_sound.GetComponent<AudioSource>().Play();
        dress2_belt_panal.SetActive(false);
        dress2_texture_panal.SetActive(true);
    }
    /// <summary>
    /// Timeline from the call: the panel closes at 0 s. The machine moves in from 1.5 s to 2.5 s
    /// because of the tween delay. Fading and the Animator start at 1.0 s, and the Animator stops
    /// at 11 s. The machine moves out from 12 s to 13 s, particles play at 12.5 s, and next_button
    /// slides in from 13.5 s to 14.5 s.
    /// </summary>
    IEnumerator dress1_texture_start() {
        dress1_texture_panal.SetActive(false);
        // Disabling only the Button component keeps the button visible but stops further clicks,
        // so the coroutine can't be started again.
        dress1_texture_btn.GetComponent<Button>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("dress1_texture_machine"), iTween.Hash("position", new Vector3(3.61f, -3.09f, -0.00097f), "delay", 1f, "time", 1f, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        // From here Update adds alpha every frame. The flag is never set back to false in this
        // coroutine.
        dress1_machine_on = true;
        GameObject.Find("dress1_texture_machine").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(10f);
        GameObject.Find("dress1_texture_machine").GetComponent<Animator>().enabled = false;
        iTween.MoveTo(GameObject.Find("dress1_texture_machine"), iTween.Hash("position", new Vector3(6.65f, -5.65f, -0.00097f), "delay", 1f, "time", 1f, "islocal", true));
        yield return new WaitForSeconds(1.5f);
        finish_partical.GetComponent<ParticleSystem>().Play();
        iTween.MoveTo(GameObject.Find("next_button"), iTween.Hash("position", new Vector3(394f, -220f, -0.00097f), "delay", 1f, "time", 1f, "islocal", true));
    }
    /// <summary>
    /// Mirrors dress1_texture_start for dress 2's objects, except the particles play right after
    /// the 10 s wait rather than after the machine leaves.
    /// </summary>
    IEnumerator dress2_texture_start() {
        dress2_texture_panal.SetActive(false);
        dress2_texture_btn.GetComponent<Button>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("dress2_texture_machine"), iTween.Hash("position", new Vector3(3.61f, -3.09f, -0.00097f), "delay", 1f, "time", 1f, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        dress2_machine_on = true;
        GameObject.Find("dress2_texture_machine").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(10f);
        finish_partical.GetComponent<ParticleSystem>().Play();
        GameObject.Find("dress2_texture_machine").GetComponent<Animator>().enabled = false;
        iTween.MoveTo(GameObject.Find("dress2_texture_machine"), iTween.Hash("position", new Vector3(6.65f, -5.65f, -0.00097f), "delay", 1f, "time", 1f, "islocal", true));
        yield return new WaitForSeconds(1.5f);
        iTween.MoveTo(GameObject.Find("next_button"), iTween.Hash("position", new Vector3(394f, -220f, -0.00097f), "delay", 1f, "time", 1f, "islocal", true));
    }

    /// <summary>
    /// Each call shows one frame and moves buttonButtonCount up by one, for 136 calls in all. Steps
    /// 0–14 play list 1 on needle, 15–50 play list 2, and 51–67 play list 3. Steps 68–82 play list
    /// 1 on needle2, 83–118 play list 2, and 119–135 play list 3. For example, count 70 fails the
    /// first three tests, since 70 − 51 = 19 is not below 17, and shows arrayOfNeedleAnimation1[2]
    /// on needle2.
    /// </summary>
    public void threadanimation() {
        if (buttonButtonCount < arrayOfNeedleAnimation1.Count)
        {
            Debug.Log("We are Inside Animation 1");
            needle.GetComponent<SpriteRenderer>().sprite = arrayOfNeedleAnimation1[buttonButtonCount];
            buttonButtonCount++;
        }

        else if (buttonButtonCount >= arrayOfNeedleAnimation1.Count && buttonButtonCount - 15 < arrayOfNeedleAnimation2.Count)
        {
            // Phase 2 raises buttonCD (order 6) above the button (order 4), so the needle appears
            // to pass under the button.
            Debug.Log("We are Inside Animation 2");
            buttonCD.GetComponent<SpriteRenderer>().sortingOrder = 6;
            button.GetComponent<SpriteRenderer>().sortingOrder = 4;
            needle.GetComponent<SpriteRenderer>().sprite = arrayOfNeedleAnimation2[buttonButtonCount - 15];
            buttonButtonCount++;
        }

        else if (buttonButtonCount > arrayOfNeedleAnimation2.Count && buttonButtonCount - 51 < arrayOfNeedleAnimation3.Count)
        {
            // Phase 3 parents the needle to the button at order 7, so it moves with the button and
            // draws above it.
            Debug.Log("We are Inside Animation 3");
            needle.GetComponent<SpriteRenderer>().sortingOrder = 7;
            needle.transform.parent = button.transform;
            needle.GetComponent<SpriteRenderer>().sprite = arrayOfNeedleAnimation3[buttonButtonCount - 51];
            buttonButtonCount++;
        }

        else if (buttonButtonCount - 51 >= arrayOfNeedleAnimation3.Count && buttonButtonCount - 68 < arrayOfNeedleAnimation1.Count)
        {
            // Phase 4 drops buttonCD behind (order −1) and shows needle2 flipped vertically. These
            // settings are reapplied on every call in the phase.
            Debug.Log("We are Inside Animation 4");
            buttonCD.GetComponent<SpriteRenderer>().sortingOrder = -1;
            button.GetComponent<SpriteRenderer>().sortingOrder = 5;
            needle2.GetComponent<SpriteRenderer>().enabled = true;
            // needle2 has no parent at this point, so this local position equals its world
            // position.
            needle2.transform.localPosition = new Vector3(-3.73f, 1.02f, 0f);
            needle2.GetComponent<SpriteRenderer>().flipY = true;
            needle2.GetComponent<SpriteRenderer>().sortingOrder = 5;
            needle2.GetComponent<SpriteRenderer>().sprite = arrayOfNeedleAnimation1[buttonButtonCount - 68];
            buttonButtonCount++;
        }

        else if (buttonButtonCount > arrayOfNeedleAnimation1.Count && buttonButtonCount - 83 < arrayOfNeedleAnimation2.Count)
        {
            // Phase 5 repeats phase 2's layering trick with buttonCU in place of buttonCD.
            Debug.Log("We are Inside Animation 5");
            buttonCU.GetComponent<SpriteRenderer>().sortingOrder = 6;
            button.GetComponent<SpriteRenderer>().sortingOrder = 4;
            needle2.GetComponent<SpriteRenderer>().sprite = arrayOfNeedleAnimation2[buttonButtonCount - 83];
            buttonButtonCount++;
        }

        else if (buttonButtonCount > arrayOfNeedleAnimation2.Count && buttonButtonCount - 119 < arrayOfNeedleAnimation3.Count)
        {
            // Phase 6 puts needle2 above the button, hides buttonCU behind it, and parents needle2
            // to the button, as phase 3 did for the first needle.
            Debug.Log("We are Inside Animation 6");
            needle2.GetComponent<SpriteRenderer>().sortingOrder = 7;
            buttonCU.GetComponent<SpriteRenderer>().sortingOrder = -1;
            needle2.GetComponent<SpriteRenderer>().sprite = arrayOfNeedleAnimation3[buttonButtonCount - 119];
            needle2.transform.parent = button.transform;
            buttonButtonCount++;
        }

        // At 136 no branch above matches, so the counter stays at 136. Any later call runs this
        // block again, which only repeats the same hide and show steps.
        if (buttonButtonCount == 136)
        {
            
            if(GameManager.Instance.selection == 1)
            {
                sweing_button.SetActive(false);
                needle.GetComponent<SpriteRenderer>().enabled = false;
                dress1_texture_btn.SetActive(true);
            }
            if (GameManager.Instance.selection == 2)
            {
                sweing_button.SetActive(false);
                needle.GetComponent<SpriteRenderer>().enabled = false;
                dress2_texture_btn.SetActive(true);
            }
            Debug.Log("buttonButtonCountjkhn;kjlhrdhjk");
        }

        Debug.Log("buttonButtonCount = " + buttonButtonCount);
    }

    /// <summary>
    /// Plays the click sound and shows child 1, which Start hid.
    /// </summary>
    public void nextscene() {
        change_sound.GetComponent<AudioSource>().Play();
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
    }
}
