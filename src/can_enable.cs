/*
 * Deactivates its object under rules checked in Start and again on every OnEnable. The first rule
 * applies in the Windows editor, unless the object is a remove button, read_date.dev_release is
 * set, or can_show_without_date is on. The second applies whenever ads were removed, either by the
 * static flag or by the stored key. The third applies when the stored country equals one fixed
 * value, unless the country check is ignored or the object is a remove button. disable_obj
 * rechecks only the ads-removed rule.
 */
using UnityEngine;

public class can_enable : MonoBehaviour {

	public bool can_show_without_date;
	bool can_show;
	public bool is_remove_button;
	void Start () 
	{
		if (Application.platform == RuntimePlatform.WindowsEditor && !is_remove_button && !read_date.dev_release && !can_show_without_date) 
		{
			this.gameObject.SetActive (false);
		}

		if (ads_calling.ads_removed || PlayerPrefs.GetInt ("ads_removed") == 1) 
		{
			this.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString ("which_country") == "Pakistan" && !main_menu_1.ignore_country && !is_remove_button) 
		{
			Debug.Log ("getting turned off in country check " + this.gameObject.name);
			this.gameObject.SetActive (false);
		}
	}
	void OnEnable()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor && !is_remove_button && !read_date.dev_release && !can_show_without_date) 
		{
			this.gameObject.SetActive (false);
		}

		if (ads_calling.ads_removed || PlayerPrefs.GetInt ("ads_removed") == 1) 
		{
			this.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString ("which_country") == "Pakistan" && !main_menu_1.ignore_country && !is_remove_button) 
		{
			this.gameObject.SetActive (false);
		}
	}
	public void disable_obj()
	{
		if (ads_calling.ads_removed || PlayerPrefs.GetInt ("ads_removed") == 1) 
		{
			this.gameObject.SetActive (false);
		}
	}
}
