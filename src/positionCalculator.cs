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
public positionCalculator() {
}
private void Start() {
    this.InvokeRepeating("positionCalc", 25f, 1f);
}
private void Update() {
}
/// <summary>
/// Ranks racers by covered waypoints using a descending bubble sort, and prints the player's rank.
/// It runs every second, starting 25 seconds in.
/// </summary>
private void positionCalc() {
    for (int i = 0; i < this.opponent.Length; i++) {
        // Waypoint and lap values are read only for entries not named "Player".
        if (!this.opponent[i].name.Equals("Player")) {
            this.tempWps[i] = this.opponent[i].GetComponent<get_covered_waypoints>().get_covered_points();
            this.tempLapNo[i] = this.opponent[i].GetComponent<get_covered_laps>().get_lap_completed();
        }
    }
    // The player's count is written to the slot where the sort last left the player.
    this.tempWps[System.Array.FindIndex(this.opponent, o => o.name.Equals("Player"))] = this.player.GetComponent<distance_between_player_position_and_waypoints>().current;
    bool flag = true;
    int length = 0;
    while (flag) {
        flag = false;
        length++;
        int index2 = 0;
        while (index2 < (this.opponent.Length - length)) {
            // Both arrays are swapped together, so each waypoint count stays with its racer. Ties
            // keep their current order.
            if (this.tempWps[index2] < this.tempWps[index2 + 1]) {
                int num = this.tempWps[index2];
                this.tempWps[index2] = this.tempWps[index2 + 1];
                this.tempWps[index2 + 1] = num;
                this.tempbike = this.opponent[index2];
                this.opponent[index2] = this.opponent[index2 + 1];
                this.opponent[index2 + 1] = this.tempbike;
                flag = true;
            }
            index2++;
        }
    }
    for (int j = 0; j < this.opponent.Length; j++) {
        if (this.opponent[j].name.Equals("Player")) {
            // The rank is 1-based: index 0 becomes place 1.
            MonoBehaviour.print("......  " + (j + 1) + " ... " + this.opponent[j].name);
        }
    }
}
}
