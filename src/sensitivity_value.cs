/*
 * Keeps the sensitivity slider, the stored "sen_value" and MouseLook.sensitivity in step; the
 * slider always shows half the stored value.
 */
using UnityEngine;
using UnityEngine.UI;

public class sensitivity_value : MonoBehaviour {

	public Slider sen_slider;

	void OnEnable()
	{
		set_value ();
	}
	void Start()
	{
		set_value ();
	}
	public void on_slider_change()
	{
		
		// For example, slider 0.3 stores 0.6; slider 0 is clamped to 0.1, and set_value then moves
		// the slider to 0.05.
		float sensitivity = sen_slider.value * 2f;
		sensitivity = Mathf.Clamp (sensitivity, 0.1f, 2f);

		PlayerPrefs.SetFloat ("sen_value", sensitivity);
		set_value ();

	}

	public void set_value()
	{
		float slider_value;
		// On first use, 1 is stored and the slider is set to 0.5.
		if (!PlayerPrefs.HasKey ("sen_value")) {
			PlayerPrefs.SetFloat ("sen_value", 1f);
			slider_value = 0.5f;
		} else {
			slider_value = PlayerPrefs.GetFloat ("sen_value");
			slider_value = slider_value / 2f;
		}
		sen_slider.value = slider_value;
		MouseLook.sensitivity = slider_value * 2f;
	}
}
