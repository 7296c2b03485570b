/*
 * Gives the position handler the starting order. After 0.25 s it sizes that script's arrays from
 * how_many_enemies. After 1 s it passes each active bike, in all_bikes order, as a racer and each
 * inactive one as eliminated.
 */
using UnityEngine;
using UnityEngine.UI;

public class set_positions_at_start : MonoBehaviour
{

    public GameObject[] all_bikes;
    int position;

    public Text player_pos;

    public GameObject obj_with_position_handler_Script;

    int current_race = 0;
    public GameObject current_race_pallet;
    public Text current_race_num;
    // Use this for initialization
    void Start()
    {
        position = 1;

        Invoke("init_position_Arrays", 0.25f);
        Invoke("set_positions", 1f);

        if (PlayerPrefs.GetInt("Knock_out") == 1)
        {
            current_race_pallet.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void init_position_Arrays()
    {
        obj_with_position_handler_Script.GetComponent<set_positions>().initialize_arrays(GetComponent<how_many_enemies>().enemy_count + 1);
        // With 10 opponents there are 11 racer slots and 12 − 11 = 1 eliminated slot.
        obj_with_position_handler_Script.GetComponent<set_positions>().initialize_eleminated_bike_array(12 - (GetComponent<how_many_enemies>().enemy_count + 1));
    }

    void set_positions()
    {

        for (int i = 0; i < all_bikes.Length; i++)
        {
            if (all_bikes[i].activeInHierarchy)
            {
                obj_with_position_handler_Script.GetComponent<set_positions>().set_positions_at_start_through_func(all_bikes[i]);
                if (all_bikes[i].transform.tag == "Player")
                {
                    // The player's starting place is its rank among the active bikes, counted in
                    // all_bikes order from 1.
                    player_pos.text = "" + position;
                }
                position++;
            }
            else
            {

                obj_with_position_handler_Script.GetComponent<set_positions>().set_positions_of_eleminated_bikes_at_start_through_func(all_bikes[i]);
                current_race++;
            }
        }

        // The shown number is the count of inactive bikes plus one; e.g. two inactive bikes show
        // 3.
        current_race_num.text = "" + (current_race + 1);
    }
}
