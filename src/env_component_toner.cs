/*
 * On start, turns off shadow casting and receiving for every mesh renderer in the scene, then
 * destroys every mesh collider: first those on renderer objects, then all that remain.
 */
using UnityEngine;

public class env_component_toner : MonoBehaviour {


	void Start () 
	{
		MeshRenderer[] renderers = FindObjectsOfType (typeof(MeshRenderer)) as MeshRenderer[];

		foreach (var item in renderers) 
		{
			item.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			item.receiveShadows = false;

			if (item.gameObject.GetComponent<MeshCollider> () != null) {
				Destroy (item.gameObject.GetComponent<MeshCollider> ());
			}

		}

		MeshCollider[] colliders = FindObjectsOfType (typeof(MeshCollider)) as MeshCollider[];
		foreach (var item in colliders) 
		{
			Destroy (item);
		}

	}

}
