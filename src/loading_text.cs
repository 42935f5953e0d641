/*
 * Animates a loading screen and loads a scene asynchronously. start_loading takes a scene name and
 * start_loading_loaded reloads the active one; both run AsynchronousLoad, which updates the bars
 * and the percentage label each frame. Update cycles the dots in the LOADING label every eight
 * frames until loading finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loading_text : MonoBehaviour
{
    public Text loading_string;
    public GameObject[] objs;

    public Text percentage_loaded;

    private int changer;
    private int looper;

    private bool loaded;

    public Image loading_bar;
    public Image loading_bar_bg;

    private bool next_pressed;

    void Start()
    {
    }

    void OnEnable()
    {
        // Re-enabling clears loaded so a new load can run and the dots animate again; the listed
        // objs are hidden.
        loaded = false;

        if (objs.Length != 0)
        {
            foreach (var obj in objs)
            {
                if (obj != null)
                {
                    obj.SetActive(false);
                }
            }
        }
    }

    void Update()
    {
        looper = looper + 1;
        if (looper >= 8)
        {
            looper = 0;
            changer = changer + 1;
            assign_string();
        }
    }

    public void start_loading(string scene_name)
    {
        StartCoroutine(AsynchronousLoad(scene_name));
    }

    public void start_loading_loaded()
    {
        string scene_name = SceneManager.GetActiveScene().name;

        StartCoroutine(AsynchronousLoad(scene_name));
    }

    IEnumerator AsynchronousLoad(string scene)
    {
        yield return null; //Wait a frame

        AsyncOperation ao = SceneManager.LoadSceneAsync(scene);

        //Wait until the last operation fully loads to return anything

        ao.allowSceneActivation = false;

        // With activation held back, Unity stops progress at 0.9. The label scales that to a
        // percentage, so 0.45 reads 50%, while the bars take the raw 0.45.
        while (!ao.isDone && !loaded)
        {
            //Convert AO Progress To percent
            float progress = Mathf.Clamp01(ao.progress / 0.9f);

            //Update the slider value
            loading_bar.fillAmount = ao.progress;
            loading_bar_bg.fillAmount = ao.progress;

            int val_in_percent = (int)(progress * 100);

            // At the 0.9 stall the bars show 0.98 and the label shows 99% for 15 frames while
            // counter climbs. On the next frame loaded is set and activation is allowed, which
            // also ends the loop.
            if (ao.progress == 0.9f)
            {
                //Since loaded does not mean that its fully loaded
                //Therefore give it an extra delay
                //Change The Name Too 99%
                if (counter >= 15)
                {
                    loaded = true;
                    percentage_loaded.text = "Done";
                    loading_bar.fillAmount = 1;
                    loading_bar_bg.fillAmount = 1;

                    ao.allowSceneActivation = true;
                }
                else
                {
                    loading_bar.fillAmount = 0.98f;
                    loading_bar_bg.fillAmount = 0.98f;
                    counter++;
                    percentage_loaded.text = "99%";
                }


            }
            else
            {
                percentage_loaded.text = val_in_percent + "%";
            }

            yield return null;
        }
    }

    int counter;

    /// <summary>
    /// Sets next_pressed only after loading has finished.
    /// </summary>
    public void onlick_next_pressed()
    {
        if (loaded)
        {
            next_pressed = true;
        }
    }

    public void assign_string()
    {
        if (!loaded)
        {
            // changer sets the number of dots: 1 gives one dot, 2 gives two, 3 gives three, and
            // then the cycle repeats.
            if (changer % 3 == 0)
            {
                loading_string.text = "LOADING ...";
            }
            else if (changer % 3 == 1)
            {
                loading_string.text = "LOADING .";
            }
            else
            {
                loading_string.text = "LOADING ..";
            }
        }

    }
}
