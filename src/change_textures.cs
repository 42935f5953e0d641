/*
 * Gives the skinned mesh a random texture from textures on Start, unless not_random is set, and
 * passes the chosen index to an enemy_damage on the root object; change_tex applies a given index
 * instead.
 */
using UnityEngine;

public class change_textures : MonoBehaviour {

	public bool not_random;
	public Texture[] textures;
		// Use this for initialization

	void Start () {
	
		if(not_random)
		{
			return;
		}
		// Random.Range with int arguments excludes the upper bound, so index runs from 0 to
		// textures.Length - 1.
		int index = Random.Range(0,textures.Length);

		gameObject.GetComponent<SkinnedMeshRenderer>().material.mainTexture = textures[index];
		
		if(transform.root.gameObject.GetComponent<enemy_damage>() != null)
		{
			transform.root.gameObject.GetComponent<enemy_damage>().text_no = index;
		}
		}

	// Update is called once per frame
	void Update () {
	
	}

	public void change_tex(int no)
	{

		gameObject.GetComponent<SkinnedMeshRenderer>().material.mainTexture = textures[no];

	}
}
