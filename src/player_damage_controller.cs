/*
 * Tracks the player's accumulated damage, shows a fading hit overlay and reports health to the
 * object tagged ingamegui. make_damage accepts a hit only while can_damage is true, then blocks
 * further hits until the healed coroutine reopens them after healed_time. Hits of 12 or more
 * cancel that wait and always land. When the total reaches 100, the player is marked dead and the
 * GUI and main camera are told.
 */
using UnityEngine;
using System.Collections;

public class player_damage_controller : MonoBehaviour {

	float overall_damage;
	bool can_damage;
	bool is_player_dead;

	float r;
	float g;
	float b;

	GameObject gui_obj;

	int level_no;
	float healed_time;

	public GUITexture damage_shower_texture;
	public GameObject scraths;
	public GameObject ingame_panel;
	public GameObject ragdol_player;
	public GameObject[] pos_to_shoot_heli;

	void Start () {

		can_damage = true;

		if(damage_shower_texture != null)
		{
			damage_shower_texture.enabled = false;
			r = damage_shower_texture.color.r;
			g = damage_shower_texture.color.g;
			b = damage_shower_texture.color.b;
		}

		if(GameObject.FindGameObjectWithTag("ingamegui") != null)
		{
			gui_obj = GameObject.FindGameObjectWithTag("ingamegui");
		}

		level_no = GameManager.level_no;

		// The hit cooldown shrinks with level: level 4 gives 1.2 - 0.2 = 1.0 seconds, and from
		// level 18 on the clamp holds it at 0.3.
		healed_time = 1.2f - level_no * 0.05f;
		healed_time = Mathf.Clamp(healed_time, 0.3f, 1.2f);

		show_damage();
	}

	// Update is called once per frame
	void Update () {

		// While time is paused or nearly paused, the overlay is hidden by zeroing its alpha.
		if(Time.timeScale < 0.1f && damage_shower_texture != null && damage_shower_texture.color.a > 0)
		{
			damage_shower_texture.color = new Color(r, g, b, 0);
		}

		if(!can_damage && damage_shower_texture != null && !is_player_dead)
		{
			// Each frame moves alpha 5% of the way toward zero, so the overlay fades out during
			// the cooldown.
			damage_shower_texture.color = new Color(r, g, b, Mathf.Lerp(damage_shower_texture.color.a, 0, 0.05f));
		}
	}

	public void make_damage(float current_damage)
	{
		if(current_damage >= 12)
		{
			// StopCoroutine by name only stops coroutines started by the string overload, which is
			// how healed is started below.
			StopCoroutine("healed");
			can_damage = true;

			if(damage_shower_texture != null)
			{
				damage_shower_texture.enabled = false;
				damage_shower_texture.color = new Color(r, g, b, 1.0f);
			}
		}

		if(can_damage && !is_player_dead)
		{
			can_damage = false;

			overall_damage += current_damage;

			// Once is_player_dead is set, the guard above ignores every later hit; use_medic_kit
			// resets the damage but not this flag.
			if(overall_damage >= 100)
			{
				is_player_dead = true;

				if(damage_shower_texture != null)
					damage_shower_texture.enabled = false;

				if(GameObject.FindGameObjectWithTag("ingamegui") != null)
				{
					GameObject.FindGameObjectWithTag("ingamegui").SendMessage("player_dead");
				}

				Camera.main.SendMessage("play_player_killed_sound", SendMessageOptions.DontRequireReceiver);
			}

			if(damage_shower_texture != null)
			{
				damage_shower_texture.enabled = true;
			}

			show_damage();

			StartCoroutine("healed");
		}
	}

	public void kill_the_player()
	{
		scraths.SetActive(true);
		ingame_panel.SetActive(false);

		StartCoroutine(active_ragdol_player());
	}

	IEnumerator active_ragdol_player()
	{
		yield return new WaitForSeconds(0.25f);

		Vector3 start_pos = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().player_start_pos.position;

		Instantiate(ragdol_player, start_pos, transform.rotation);

		yield return new WaitForSeconds(1.2f);

		// A 1000 hit passes the 12 threshold, so unless the player is already dead it pushes the
		// total past 100.
		make_damage(1000);
	}

	public IEnumerator healed()
	{
		yield return new WaitForSeconds(healed_time);

		can_damage = true;

		if(damage_shower_texture != null)
		{
			damage_shower_texture.enabled = false;
			damage_shower_texture.color = new Color(r, g, b, 1.0f);
		}
	}

	public void show_damage()
	{
		if(gui_obj != null)
		{
			gui_obj.SendMessage("health_changes", (int)overall_damage);
		}
	}

	public void use_medic_kit()
	{
		overall_damage = 0;
		show_damage();
	}
}
