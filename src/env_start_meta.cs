/*
 * Sets the scene's look at start: one index chooses a skybox and an ambient color, and that color
 * also tints the fog and, in random_after mode, the directional light. Depending on
 * start_effects_type, the index is random or read from public_seq_array at GameManager.level_no.
 * The seq value has no branch, so it leaves render settings unchanged. ambient_color must be at
 * least as long as skyboxes, because the random index covers the whole skybox range.
 */
using UnityEngine;

public class env_start_meta : MonoBehaviour {



	public Material[] skyboxes;

	public Color[] ambient_color;


	public int[] public_seq_array;
	int[] seq_array;

	float fog_intial_value = 0.002f;

	float fog_final_value = 0.003f;

	public int random_after_no;

	public enum start_effects{

		random,
		random_after,
		public_seq,
		seq

	}

	public start_effects start_effects_type = new start_effects ();

	public enum fog_checker{

		use_fog,
		no_fog


	}

	public fog_checker fog_value = new fog_checker ();

	public Light dir_light;


	void Start () {

		// Returns 0 to skyboxes.Length - 1, and the same value also indexes ambient_color.
		int random = Random.Range (0, skyboxes.Length);


		if (start_effects_type == start_effects.random) {

			if (skyboxes [random] != null) {

				RenderSettings.skybox = skyboxes [random];

			}



			RenderSettings.ambientLight = ambient_color [random];



			if (fog_value == fog_checker.use_fog) {

				RenderSettings.fogColor = ambient_color [random];

				// Density is random between 0.002 and 0.003. If the env object's array_start_pos
				// sets should_not_fog, density drops to 0.002 and Start ends.
				RenderSettings.fogDensity = Random.Range (fog_intial_value, fog_final_value);

				if (GameObject.FindGameObjectWithTag ("env") != null) {

					if (GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ().should_not_fog) {

						RenderSettings.fogDensity = fog_intial_value;

						return;

					}

				}


			}





		} else if (start_effects_type == start_effects.random_after) {


			// The sequence applies only up to random_after_no. Example: with random_after_no 3,
			// level 2 uses public_seq_array[2], while level 5 keeps the random index.
			if (GameManager.level_no <= random_after_no && GameManager.level_no < public_seq_array.Length) {

				random = public_seq_array [GameManager.level_no];


			}


			if (skyboxes [random] != null) {

				RenderSettings.skybox = skyboxes [random];

			}



			RenderSettings.ambientLight = ambient_color [random];


			if (dir_light != null) {
				dir_light.color = ambient_color[random];
			}

			if (fog_value == fog_checker.use_fog) {

				RenderSettings.fogColor = ambient_color [random];

				RenderSettings.fogDensity = Random.Range (fog_intial_value, fog_final_value);

				if (GameObject.FindGameObjectWithTag ("env") != null) {

					if (GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ().should_not_fog) {

						RenderSettings.fogDensity = fog_intial_value;

						return;

					}

				}


			}







		} else if (start_effects_type == start_effects.public_seq) {


			// A -1 in the array, or a level beyond its length, keeps the random index.
			if (GameManager.level_no < public_seq_array.Length && public_seq_array [GameManager.level_no] != -1) {

				random = public_seq_array [GameManager.level_no];


			}


			if (skyboxes [random] != null) {

				RenderSettings.skybox = skyboxes [random];

			}



			RenderSettings.ambientLight = ambient_color [random];



			if (fog_value == fog_checker.use_fog) {

				RenderSettings.fogColor = ambient_color [random];

				RenderSettings.fogDensity = Random.Range (fog_intial_value, fog_final_value);


			}


		}






	}

	/// <summary>
	/// Re-rolls only the fog density; the color and the should_not_fog override stay as they are.
	/// </summary>
	public void fog_settings(){
	
		if (fog_value == fog_checker.use_fog) {
		
				RenderSettings.fogDensity = Random.Range (fog_intial_value, fog_final_value);

		}

	}



}
