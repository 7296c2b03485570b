using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashAndMenuTests : EngineTest
{
	[Fact]
	public void Splash_loads_the_main_menu_after_3_5_seconds_and_moveToMenu_the_selection_after_4()
	{
		Add<loadmenu>();
		Engine.Run(3.4f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("newMENU", Application.loadedLevelName);

		Add<moveToMenu>();
		Engine.Run(3.9f);
		Assert.Equal("newMENU", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void Demo_rider_passing_waypoint_100_starts_the_menu_fade_once()
	{
		Engine.Load("newMENU");
		GameObject track = new GameObject("track");
		for (int i = 0; i < 110; i++) Child(track, "wp" + i).transform.position = new Vector3(0, 0, i * 2);
		hoMove path = Add<hoMove>("rider");
		path.path = track.transform;
		path.currentPoint = 99;
		path.transform.position = new Vector3(0, 0, 197);
		Show_turning_heavy rider = Add<Show_turning_heavy>(Child(path.gameObject, "Bike"));
		rider.random_speed = rider.random_acc = rider.random_sharp_speed = rider.random_sharp_de_acc = new Vector2[1];
		rider.random_light_speed = rider.random_light_acc = rider.random_error = new Vector2[1];
		fadingCS fade = Add<fadingCS>("fade");
		fade.GetComponent<Image>().color = new Color(0, 0, 0, 0);

		Engine.Step();
		Assert.False(fade.fadeOUT);
		Engine.Run(0.5f);
		Assert.True(path.currentPoint > 99);
		Assert.True(fade.fadeOUT);
		Engine.Run(1.5f);
		Assert.Equal(1f, fade.GetComponent<Image>().color.a);
		Assert.Empty(Engine.Errors);
	}
}
