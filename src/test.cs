using UnityEngine;
using UnityEngine.UI;

public class test : MonoBehaviour {
	//x value how much you wanna zoom like 1.3x
	public Text zoom_level_text;
	// Use this for initialization
	void Start () {

		zoom_level_text.text = ((game_data.Instance.zoom) * 10).ToString ()+"X" ;

	}
	//links
	public void onlick_more_games(){
		Application.OpenURL (links.more_games_link);
	}
	public void open_more_games1(){
		Application.OpenURL (links.more_games_link1);

	}





}
