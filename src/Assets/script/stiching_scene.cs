/*
 * Runs the stitching step for a dress sketch picked earlier, reading the sketch and colour from
 * the shared GameManager singleton. Start plays an intro banner tween and sound, and iTween's
 * completion callback chains into textmove. textmove then schedules shape_selection, which shows
 * the chosen sketch's machine, button, dots and colour-matched sprites. On_Machine and gotonext
 * are meant to be called from scene buttons. Update polls the PlayerPrefs key "load" every frame
 * and moves to the texture and belt scene when it reads 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class stiching_scene : MonoBehaviour {
    /// <summary>
    /// Each array is indexed by selected_color minus one, so the colour switch in shape_selection
    /// needs at least six entries in each one.
    /// </summary>
    public Sprite[] thread, threadline, shape1_dot, shape2_dot, shape1, shape2;
    public GameObject sketch_1_machine, sketch_1_on_button, sketch_2_machine, sketch_2_on_button, s1_dot, s2_dot, shapee1, shapee2;
    /// <summary>
    /// One marker object per colour, in the same order as the colour switch (cases 1 to 6). The
    /// suffix 1 set belongs to sketch 1 and the suffix 2 set to sketch 2; shape_selection switches
    /// on exactly one marker of the active set.
    /// </summary>
    public GameObject g1, o1, p1, r1, s1, y1, g2, o2, p2, r2, s2, y2;
    // Use this for initialization
    void Start () {
        // Forces a 3:2 camera aspect whatever the screen shape, so the hard-coded tween positions
        // land where they should.
        Camera.main.aspect = 1.5f;
        // Clears the scene-change flag on entry so a 1 left over from earlier can't make Update
        // leave this scene on its first frame.
        PlayerPrefs.SetInt("load", 0);
        // Child 1 stays hidden until gotonext switches it back on.
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        // The banner slides in over 1.5 s, then iTween calls textmove on this object by name, so
        // renaming textmove silently breaks the chain into shape selection.
        iTween.MoveTo(GameObject.Find("timetostartstiching"), iTween.Hash("position", new Vector3(0.04481f, 0.27f, 0f), "time", 1.5f, "islocal", true, "oncomplete", "textmove", "oncompletetarget", gameObject));
        GameObject.Find("hurrah! its Time to start stitching").GetComponent<AudioSource>().Play();
        // Both dot counters start from zero on every visit, so progress from a previous stitching
        // run doesn't carry over.
        GameManager.Instance.sketch1_stiching_dot_counter = 0;
        GameManager.Instance.sketch2_stiching_dot_counter = 0;
    }
    private void Update() {
        // The flag is cleared before the load so that only one LoadScene call is made, even if
        // Update runs again before the new scene takes over.
        if (PlayerPrefs.GetInt("load") == 1) {
            PlayerPrefs.SetInt("load", 0);
            SceneManager.LoadScene("texture and belt scene");
        }
    }
    public void textmove() {
        // The exit tween waits 1 s and then runs for 1 s. Counting from Start, the banner leaves
        // between about 2.5 s and 3.5 s.
        iTween.MoveTo(GameObject.Find("timetostartstiching"), iTween.Hash("position", new Vector3(7.26f, 0.10112f, -12.5f), "delay", 1f, "time", 1f, "islocal", true));
        // Invoke looks up shape_selection by name. It fires about 2.5 s after Start, just as the
        // banner begins to slide out.
        Invoke("shape_selection", 1f);
    }
    public void shape_selection() {
        // Only selections 1 and 2 are handled. Any other value leaves every sketch object as the
        // scene set it.
        if (GameManager.Instance.selection == 1) {
            sketch_1_machine.SetActive(true); sketch_1_on_button.SetActive(true);
            shapee1.SetActive(true);
            shapee2.SetActive(false);
            GameObject.Find("s_1").GetComponent<SpriteRenderer>().enabled = true;
            s1_dot.SetActive(true);

            // The colour picks index selected_color − 1 in all three sprite arrays and the
            // matching marker. For example, colour 4 uses shape1[3], threadline[3] and thread[3]
            // and turns on r1 alone. A value outside 1–6 changes no sprite and no marker.
            switch (GameManager.Instance.selected_color) {
                case 1:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1[0];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[0];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[0];
                    g1.SetActive(true); o1.SetActive(false); p1.SetActive(false); r1.SetActive(false); s1.SetActive(false); y1.SetActive(false);
                    break;
                case 2:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1[1];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[1];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[1];
                    g1.SetActive(false); o1.SetActive(true); p1.SetActive(false); r1.SetActive(false); s1.SetActive(false); y1.SetActive(false);
                    break;
                case 3:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1[2];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[2];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[2];
                    g1.SetActive(false); o1.SetActive(false); p1.SetActive(true); r1.SetActive(false); s1.SetActive(false); y1.SetActive(false);
                    break;
                case 4:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1[3];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[3];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[3];
                    g1.SetActive(false); o1.SetActive(false); p1.SetActive(false); r1.SetActive(true); s1.SetActive(false); y1.SetActive(false);
                    break;


                case 5:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1[4];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[4];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[4];
                    g1.SetActive(false); o1.SetActive(false); p1.SetActive(false); r1.SetActive(false); s1.SetActive(true); y1.SetActive(false);
                    break;
                case 6:
                    GameObject.Find("s_1").GetComponent<SpriteRenderer>().sprite = shape1[5];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[5];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[5];
                    g1.SetActive(false); o1.SetActive(false); p1.SetActive(false); r1.SetActive(false); s1.SetActive(false); y1.SetActive(true);
                    break;
            }
        }
        // Same steps as sketch 1, using shape2 and the suffix 2 markers. The "line" and
        // "thread_real" objects are shared by both sketches, so only their sprites change.
        if (GameManager.Instance.selection == 2) {
            sketch_2_machine.SetActive(true); sketch_2_on_button.SetActive(true);
            shapee1.SetActive(false);
            shapee2.SetActive(true);
            GameObject.Find("s_2").GetComponent<SpriteRenderer>().enabled = true;
            s2_dot.SetActive(true);
            switch (GameManager.Instance.selected_color) {
                case 1:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2[0];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[0];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[0];
                    g2.SetActive(true); o2.SetActive(false); p2.SetActive(false); r2.SetActive(false); s2.SetActive(false); y2.SetActive(false);
                    break;
                case 2:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2[1];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[1];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[1];
                    g2.SetActive(false); o2.SetActive(true); p2.SetActive(false); r2.SetActive(false); s2.SetActive(false); y2.SetActive(false);
                    break;
                case 3:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2[2];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[2];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[2];
                    g2.SetActive(false); o2.SetActive(false); p2.SetActive(true); r2.SetActive(false); s2.SetActive(false); y2.SetActive(false);
                    break;
                case 4:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2[3];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[3];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[3];
                    g2.SetActive(false); o2.SetActive(false); p2.SetActive(false); r2.SetActive(true); s2.SetActive(false); y2.SetActive(false);
                    break;
                case 5:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2[4];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[4];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[4];
                    g2.SetActive(false); o2.SetActive(false); p2.SetActive(false); r2.SetActive(false); s2.SetActive(true); y2.SetActive(false);
                    break;
                case 6:
                    GameObject.Find("s_2").GetComponent<SpriteRenderer>().sprite = shape2[5];
                    GameObject.Find("line").GetComponent<SpriteRenderer>().sprite = threadline[5];
                    GameObject.Find("thread_real").GetComponent<SpriteRenderer>().sprite = thread[5];
                    g2.SetActive(false); o2.SetActive(false); p2.SetActive(false); r2.SetActive(false); s2.SetActive(false); y2.SetActive(true);
                    break;
            }
        }
    }
    /// <summary>
    /// The two branches differ only in which on-button they hide. Both start the machine sound and
    /// enable the Animators on "1" and "thread_real", which starts the stitching animation. Nothing
    /// happens unless selection is 1 or 2.
    /// </summary>
    public void On_Machine() {
        if (GameManager.Instance.selection == 1) {
            sketch_1_on_button.SetActive(false);
            GameObject.Find("Sewing Machine").GetComponent<AudioSource>().Play();
            GameObject.Find("1").GetComponent<Animator>().enabled = true;
            GameObject.Find("thread_real").GetComponent<Animator>().enabled = true;
        } else if (GameManager.Instance.selection == 2) {
            sketch_2_on_button.SetActive(false);
            GameObject.Find("Sewing Machine").GetComponent<AudioSource>().Play();
            GameObject.Find("1").GetComponent<Animator>().enabled = true;
            GameObject.Find("thread_real").GetComponent<Animator>().enabled = true;
        }
    }
    public void gotonext() {
        // After calling DorbeVan.ShowUnityAd, this shows child 1, the object Start hid.
        DorbeVan.ShowUnityAd();
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
    }
}
