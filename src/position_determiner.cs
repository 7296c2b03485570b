/*
 * Ranks the player and the opponents by waypoints covered and stores the order in pos, first place
 * at index 0. Start builds one ranking that skips knocked-out bikes. set_positionssssss rebuilds
 * the ranking, writes the player's place to the UI and schedules itself again every 0.5 s, so once
 * called it keeps running.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class position_determiner : MonoBehaviour
{
    public GameObject player;
    public GameObject[] opponents;


    public Text player_pos;

    Dictionary<GameObject, int> dic;

    public GameObject[] pos;

    // Use this for initialization
    void Start()
    {
        // One slot per racer including the player; only the opponents that race are ranked.
        pos = new GameObject[GetComponent<how_many_enemies>().enemy_count + 1];
        dic = new Dictionary<GameObject, int>();



        for (int i = 0; i < opponents.Length; i++)
        {
            if (!knock_out_markers.get_flag_At(i) && opponents[i].activeInHierarchy)
            {
                dic.Add(opponents[i], opponents[i].GetComponent<get_covered_waypoints>().get_covered_points());
            }
        }
        dic.Add(player, player.GetComponent<distance_between_player_position_and_waypoints>().get_points_covered());



        // LINQ orderby is a stable sort, so ties keep insertion order: opponents in array order,
        // then the player last.
        var items_result = from pair in dic
                           orderby pair.Value descending
                           select pair;

        int place = 0;
        foreach (KeyValuePair<GameObject, int> kvp in items_result)
        {
            pos[place] = kvp.Key;
            place++;
        }

        // Cleared after each ranking so the next build can Add the same keys again without a
        // duplicate-key error.
        dic.Clear();
    }


    void Update()
    {

    }




    public void set_positionssssss()
    {
        for (int i = 0; i < opponents.Length; i++)
        {

            // Unlike Start, this pass checks only activeInHierarchy, not the knockout flags.
            if (opponents[i].activeInHierarchy)
            {
                dic.Add(opponents[i], opponents[i].GetComponent<get_covered_waypoints>().get_covered_points());
            }
        }
        dic.Add(player, player.GetComponent<distance_between_player_position_and_waypoints>().get_points_covered());

        var items_result = from pair in dic
                           orderby pair.Value descending
                           select pair;
        int place = 0;



        foreach (KeyValuePair<GameObject, int> kvp in items_result)
        {
            pos[place] = kvp.Key;

            if (kvp.Key.transform.tag == "Player")
            {

                player_pos.text = "" + (place + 1);
            }

            place++;

        }

        dic.Clear();

        Invoke("set_positionssssss", .5f);
    }


}
