using UnityEngine;
using UnityEngine.UI;


public class fake_loading : MonoBehaviour {


	public Image buttonToLoad;


	float timeToLoad = 5;


	bool canRun = true;

	float originalTime;
	public preloadingscene preloadingscene_script;

	private void OnEnable()
	{
		
		AssignImage (this.gameObject); // Assigning the referenced image to this behaviour

		originalTime = timeToLoad; // storing the original loading time

		originalTime = PlayerPrefs.GetFloat ("fake_loading_time_factor");

		timeToLoad = 0; // starting time from 0.
	}


	//Function to Assign our Image
	public void AssignImage(GameObject loadImageFrom)
	{
		buttonToLoad.type = Image.Type.Filled; // setting the image to filled type
		buttonToLoad.fillAmount = 0; // starting the image from 0
		canRun = true; 
	}


	// Continously increasing the value from 0 to 1 overtime
	void Update()
	{
		if(canRun)
		{
			timeToLoad += Time.deltaTime;
			buttonToLoad.fillAmount = timeToLoad / originalTime;
			if (timeToLoad > originalTime) {

				canRun = false;
				preloadingscene_script.now_start ();

			}
		}
	}
}
