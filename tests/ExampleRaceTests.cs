/*
 * Plays one whole regular race on Level 1 from 5000 cash, then checks that the pay is points
 * covered times 5 plus a bonus for the final place, both on the results screen and in the stored
 * cash.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ExampleRaceTests : EngineTest
{
	[Fact]
	public void A_race_on_Level_1_runs_to_the_results_and_pays_by_place()
	{
		PlayerPrefs.SetInt("Cash", 5000);
		Assert.True(Level1.Race(false, 300, null));

		int place = set_positions.instance.player_position;
		int points = distance_between_player_position_and_waypoints.instance.get_points_covered();
		// Places 0 to 3 map to 1500, 1000, 750 and 500; GetValueOrDefault gives 0 for any other
		// place, so 40 points in place 4 pay just 200.
		int bonus = new Dictionary<int, int> { { 0, 1500 }, { 1, 1000 }, { 2, 750 }, { 3, 500 } }.GetValueOrDefault(place);
		Assert.True(points > Level1.Waypoints * 0.9f);
		Assert.Equal("" + (points * 5 + bonus), Level1.canvas.cash_got.text);
		Assert.Equal(5000 + points * 5 + bonus, PlayerPrefs.GetInt("Cash"));
		Assert.Empty(Engine.Errors);
	}
}
