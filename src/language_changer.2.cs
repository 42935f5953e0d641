/*
 * Localises a single Text or Image by choosing entry language_number from its texts or textures
 * array; the number comes from the language_selected preference, which defaults to 1. Awake caches
 * whichever of the two components exist, and OnEnable, Start and change_runtime each apply the
 * chosen entry. Entry 5 of the text array is passed through ArabicFixer.Fix.
 */
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

public class language_changer : MonoBehaviour
{
    /// <summary>
    /// Static and shared by every instance; OnEnable reloads it from the preference, while Start
    /// and change_runtime use whatever value it holds, so set it before calling change_runtime.
    /// </summary>
    public static int language_number;

    /// <summary>
    /// Indexed directly by language_number, so each array needs an entry at that index.
    /// </summary>
    public string[] texts;
    public Sprite[] textures;

    private Image my_image;
    private Text my_text;

    void Awake()
    {
        //If Language Selected doesnt exist, then supply default "1"
        if (!PlayerPrefs.HasKey("language_selected"))
        {
            PlayerPrefs.SetInt("language_selected", 1);
        }

        language_number = PlayerPrefs.GetInt("language_selected");

        if (gameObject.GetComponent<Image>() != null)
        {
            my_image = gameObject.GetComponent<Image>();
        }

        if (gameObject.GetComponent<Text>() != null)
        {
            my_text = gameObject.GetComponent<Text>();
        }
    }

    void OnEnable()
    {
        language_number = PlayerPrefs.GetInt("language_selected");

        if (my_text != null)
        {
            my_text.text = texts[language_number];

            if (language_number == 5)
            {
                my_text.text = ArabicFixer.Fix(texts[language_number]);
            }
        }

        if (my_image != null)
        {
            my_image.sprite = textures[language_number];
        }
    }

    void Start()
    {
        if (my_text != null)
        {
            my_text.text = texts[language_number];

            if (language_number == 5)
            {
                my_text.text = ArabicFixer.Fix(texts[language_number]);
            }
        }

        if (my_image != null)
        {
            my_image.sprite = textures[language_number];
        }
    }

    #region Change At Run time

    public void change_runtime()
    {
        if (my_text != null)
        {
            my_text.text = texts[language_number];

            if (language_number == 5)
            {
                my_text.text = ArabicFixer.Fix(texts[language_number]);
            }
        }

        if (my_image != null)
        {
            my_image.sprite = textures[language_number];
        }
    }

    #endregion
}
