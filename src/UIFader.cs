/*
 * Fades a UI Image's alpha over time. Fade picks the direction and starts a coroutine that waits
 * out the start delay, enables the image, then changes only the alpha each frame while keeping the
 * image's own RGB.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIFader : MonoBehaviour
{
    public enum FADE
    {
        FadeIn,
        FadeOut

    }
    public Image img;

    public void Fade(FADE fadeDir, float fadeDuration, float StartDelay)
    {
        if (img != null)
        {

            if (fadeDir == FADE.FadeIn)
            {
                // FadeIn goes from opaque to transparent and then disables the image, so it no
                // longer covers anything.
                StartCoroutine(FadeCoroutine(1.0f, 0.0f, fadeDuration, StartDelay, true));
            }
            if (fadeDir == FADE.FadeOut)
            {
                StartCoroutine(FadeCoroutine(0.0f, 1.0f, fadeDuration, StartDelay, false));
            }
        }
    }
    IEnumerator FadeCoroutine(float From, float To, float Duration, float StartDelay, bool DisableOnFinish)
    {
        yield return new WaitForSeconds(StartDelay);
        float t = 0;
        Color col = img.color;

        img.enabled = true;
        img.color = new Color(col.r, col.g, col.b, From);
        while (t < 1.0f)
        {
            float a = Mathf.Lerp(From, To, t);
            img.color = new Color(col.r, col.g, col.b, a);
            // With a Duration of 0.5 at 60 frames per second, t grows by about 0.033 per frame, so
            // the loop ends after about 30 frames; a Duration of 0 makes t infinite and ends it
            // after one frame.
            t += Time.deltaTime / Duration;
            yield return 0;
        }
        img.color = new Color(col.r, col.g, col.b, To);
        if (DisableOnFinish)
            img.enabled = false;
        else
            img.enabled = true;
    }
}
