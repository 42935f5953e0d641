/*
 * Keeps the static should_show_ads flag in step with the ads_bought PlayerPref, and adds coins to
 * total_coins while notifying the UI of the current scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class purchase_succeeded : MonoBehaviour {


	public static bool should_show_ads;
	int scene_no;
	/// <summary>
	/// Records the index of each newly loaded scene, which set_coins_value uses to choose whom to
	/// notify; before any load it stays 0.
	/// </summary>
	void OnLevelWasLoaded(int level) 
	{ 
     
         scene_no = level;

			
	}
	
	void Awake () 
	
	{
	
		set_ads_playerprefs();
		check_should_show_ads();
			

	}
	

	
	void Start () {
		
	
	}
	
	


	public void ads_purchased_CB()
	{

	}
	public void coins1PurchaseSuccessCb()
	{


	}
	public void coins2PurchaseSuccessCb()
	{
		
		
	}
	public void coins3PurchaseSuccessCb()
	{
		
		
	}
	public void coins4PurchaseSuccessCb()
	{
		
		
	}



	public void set_coins_value(int value)
	{
		int total_coins = PlayerPrefs.GetInt ("total_coins");

		total_coins += value;

		PlayerPrefs.SetInt("total_coins",total_coins);

		// Scene 0 notifies the main camera and scene 1 the object tagged ingamegui; for any other
		// index the coins are only saved.
		switch(scene_no)
		{
            
		case 0:
            

                    if(Camera.main != null)
                    {
					
                      Camera.main.SendMessage("coins_increased");
				
                    }
                    else
                    {
				
                     print("Camera not found");	
                    }
		
				break;

		case 1:
			if(GameObject.FindGameObjectWithTag("ingamegui") != null)
			{

                         GameObject.FindGameObjectWithTag("ingamegui").SendMessage("coins_increased");					
			}
				break;
		
		}
	}





	public void set_ads_playerprefs()
	{
		if(!PlayerPrefs.HasKey("ads_bought"))
			PlayerPrefs.SetInt("ads_bought",0);
	}

	public void check_should_show_ads()
	{
		// Only a stored 1 turns ads off; the 0 default from set_ads_playerprefs or any other value
		// keeps them on.
		if(PlayerPrefs.GetInt("ads_bought") == 1)
		{
			should_show_ads = false;
		}
		else
		{
			should_show_ads = true;
		}
	}



	

}
