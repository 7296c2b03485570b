/*
 * Decides how many opponents race and which ones appear. In knockout mode a static count drops by
 * one each time Start runs; in a race the stored Opponents value is used; with neither flag set,
 * enemy_count keeps its Inspector value. The UI shows the total including the player. Start then
 * turns on random path objects and their stands until enemy_count are active, skipping bikes
 * flagged in knock_out_markers, whose static flags last until reset.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class how_many_enemies : MonoBehaviour {

    public GameObject[] homove_obj, stand;

    public int enemy_count;

    public Text total_oppoenets_in_ui;

    /// <summary>
    /// Static, so the decrement carries over between loads: 12 becomes 11 on the first knockout
    /// race and 10 on the next; knock_out_markers.reset restores 12.
    /// </summary>
    public static int knock_out_opponents_now = 12;

	// Use this for initialization
	void Start ()
    {

        if (PlayerPrefs.GetInt("Knock_out") == 1)
        {
            knock_out_opponents_now -= 1;
            enemy_count = knock_out_opponents_now ;

        }
        else if (PlayerPrefs.GetInt("Race") == 1)
        {

            enemy_count = PlayerPrefs.GetInt("Opponents");

        }



        // The +1 counts the player; e.g. 10 opponents shows / 11.
        total_oppoenets_in_ui.text =" / "+ (enemy_count+1);

        
        for(int i = 0; i < enemy_count; i++)
        {



            // Integer Random.Range excludes the upper bound, so the index is 0 to Length−1; stand
            // must be at least as long as homove_obj.
            int random_opponent = UnityEngine.Random.Range(0, homove_obj.Length);

            if (!knock_out_markers.get_flag_At(random_opponent))
            {

                if (!homove_obj[random_opponent%homove_obj.Length].activeInHierarchy)
                {

                    homove_obj[random_opponent % homove_obj.Length].SetActive(true);

                    homove_obj[random_opponent].SetActive(true);


                    stand[random_opponent].SetActive(true);
                }
                else
                {
                    // A pick that is already active does not count; i-- repeats this slot with a
                    // fresh roll.
                    i--;
                }
            }
            else
            {
                i--;
            }
        }
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}



public static class knock_out_markers
{

    /// <summary>
    /// One static flag for each bike index from 0 to 10, set true when that bike is eliminated and
    /// kept until reset.
    /// </summary>
    private static bool eliminate_0, eliminate_1, eliminate_2, eliminate_3, eliminate_4, eliminate_5, eliminate_6, eliminate_7, eliminate_8, eliminate_9, eliminate_10;
    public static void set_eliminated_bike(int num)
    {
        if (num == 0)
        {

            eliminate_0 = true;
        }
        if (num == 1)
        {

            eliminate_1 = true;
        }
        else if (num == 2)
        {

            eliminate_2 = true;
        }
        else if (num == 3)
        {

            eliminate_3 = true;
        }
        else if (num == 4)
        {

            eliminate_4 = true;
        }
        else if (num == 5)
        {

            eliminate_5 = true;
        }
        else if (num == 6)
        {

            eliminate_6 = true;
        }
        else if (num == 7)
        {

            eliminate_7 = true;
        }
        else if (num == 8)
        {

            eliminate_8 = true;
        }
        else if (num == 9)
        {

            eliminate_9 = true;
        }
        else if (num == 10)
        {

            eliminate_10 = true;
        }
    }





    /// <summary>
    /// Indexes 0 to 9 read their own flag; any other number, negatives included, reads
    /// eliminate_10.
    /// </summary>
    public static bool get_flag_At(int num)
    {



        if (num == 0)
        {

            return eliminate_0;
        }
        if (num == 1)
        {

            return eliminate_1;
        }
        else if (num == 2)
        {

            return eliminate_2;
        }
        else if (num == 3)
        {

            return eliminate_3;
        }
        else if (num == 4)
        {

            return eliminate_4;
        }
        else if (num == 5)
        {

            return eliminate_5;
        }
        else if (num == 6)
        {

            return eliminate_6;
        }
        else if (num == 7)
        {

            return eliminate_7;
        }
        else if (num == 8)
        {

            return eliminate_8;
        }
        else if (num == 9)
        {

            return eliminate_9;
        }
        else
        {

            return eliminate_10;
        }


    }


    public static void reset()
    {

        how_many_enemies.knock_out_opponents_now = 12;
        eliminate_7 = eliminate_6 = eliminate_5 = eliminate_4 = eliminate_3 = eliminate_2 = eliminate_1 = eliminate_0 = false;
        eliminate_10 = eliminate_9 = eliminate_8 = false;
    }

}
