/*
 * Ranks the racers once a second, starting 25 seconds after start. It reads each non-player's
 * covered waypoints and laps and takes the player's count from its distance component. It then
 * bubble-sorts opponent by waypoint count, highest first, and prints the player's 1-based rank.
 */
using UnityEngine;

public class positionCalculator : MonoBehaviour {
public GameObject[] opponent;
public GameObject player;
public int[] tempWps;
public int[] tempLapNo;
public int[] tempPos;
public GameObject tempbike;
private int count;
private int secondCount=1;
private void Start() {
    InvokeRepeating("positionCalc", 25f, 1f);
}
private void Update() {
}
private void positionCalc() {
    for (int i = 0; i < opponent.Length; i++) {
        if (!opponent[i].name.Equals("Player")) {
            tempWps[i] = opponent[i].GetComponent<get_covered_waypoints>().get_covered_points();
            tempLapNo[i] = opponent[i].GetComponent<get_covered_laps>().get_lap_completed();
        }
    }
    // The player's count is written to the slot where the sort last left the player.
    tempWps[System.Array.FindIndex(opponent, o => o.name.Equals("Player"))] = player.GetComponent<distance_between_player_position_and_waypoints>().current;
    bool swapped = true;
    int passes = 0;
    // Each pass sinks the lowest count to the end, so passes shrinks the range scanned; counts 5,
    // 9, 7 end as 9, 7, 5.
    while (swapped) {
        swapped = false;
        passes++;
        int index = 0;
        while (index < opponent.Length - passes) {
            // Strict less-than leaves tied racers in their current order.
            if (tempWps[index] < tempWps[index + 1]) {
                int wps = tempWps[index];
                tempWps[index] = tempWps[index + 1];
                tempWps[index + 1] = wps;
                tempbike = opponent[index];
                opponent[index] = opponent[index + 1];
                opponent[index + 1] = tempbike;
                swapped = true;
            }
            index++;
        }
    }
    for (int j = 0; j < opponent.Length; j++) {
        if (opponent[j].name.Equals("Player")) {
            print("......  " + (j + 1) + " ... " + opponent[j].name);
        }
    }
}
}
