/*
 * The equipped weapon and its figures. inventory stores each upgrade level under
 * weapon_{n}_{inventory_name} (clip, damage, zoom); the figures are read from those levels.
 */
using UnityEngine;

public class game_data : Singleton<game_data>
{
	public static game_data Instance
	{
		get { return mInstance; }
		set { mInstance = value; }
	}

	public static bool is_game_end;

	public int get_ist_weapon_no ()
	{
		return PlayerPrefs.GetInt ("equipped_weapon", 1);
	}

	int level_of (string inventory_name)
	{
		return PlayerPrefs.GetInt ("weapon_" + get_ist_weapon_no () + "_" + inventory_name, 1);
	}

	public int ist_clip_size { get { return 5 * (level_of ("clip") + 1); } }

	public int ist_damage { get { return 25 * (level_of ("damage") + 1); } }

	public float zoom { get { return 0.2f * (level_of ("zoom") + 1); } }
}
