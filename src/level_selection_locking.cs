/*
 * Each time it is enabled, shows unlocked or locked buttons for the levels of the mission chosen
 * in main_menu_1, based on the levels_unlocked preference.
 */
using UnityEngine;

public class level_selection_locking : MonoBehaviour
{
    int levels_unlocked = 1;

    int mission_selected;

    public GameObject[] unlocked_levels;

    public GameObject[] locked_levels;

    void OnEnable()
    {
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");

        mission_selected = main_menu_1.mission_no;

        int levels_under_lock_and_unlock = 0;

        //Means he has completed the previous mission and is now playing in the next mission
        if ((levels_unlocked / mission_sel_locking.levels_in_mission) == mission_selected)
        {
            // Example with levels_in_mission at 5 and 7 levels unlocked: mission 1 opens 7 % 5 = 2
            // levels, mission 2 opens none, and mission 0 gets 7, which opens all 5.
            levels_under_lock_and_unlock = levels_unlocked % mission_sel_locking.levels_in_mission;
        }
        else if ((levels_unlocked / mission_sel_locking.levels_in_mission) < mission_selected)
        {
            levels_under_lock_and_unlock = 0;
        }
        else
        {
            levels_under_lock_and_unlock = levels_unlocked;
        }

        // Arrays are indexed from 1 to levels_in_mission, so each needs levels_in_mission + 1
        // elements; element 0 is never touched.
        for (int i = 1; i <= mission_sel_locking.levels_in_mission; i++)
        {
            if (i <= levels_under_lock_and_unlock)
            {
                unlocked_levels[i].SetActive(true);
            }
            else
            {
                unlocked_levels[i].SetActive(false);
            }



            if (i > levels_under_lock_and_unlock)
            {
                locked_levels[i].SetActive(true);
            }
            else
            {
                locked_levels[i].SetActive(false);
            }


        }

        Camera.main.SendMessage("Click");
    }
}
