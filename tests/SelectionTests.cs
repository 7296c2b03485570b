using UnityEngine;
using Xunit;

public class SelectionTests : EngineTest
{
	ToGameMode MenuSounds()
	{
		PlayerPrefs.SetFloat("Sound", 0.2f);
		return Add<ToGameMode>();
	}

	[Fact]
	public void Mode_cards_wrap_and_only_race_and_knock_out_go_on_to_the_tracks()
	{
		ToGameMode sounds = MenuSounds();
		Swaping cards = Add<Swaping>();
		cards.cards = new[] { new GameObject("race"), new GameObject("knock"), new GameObject("career"), new GameObject("trial") };
		mode_selection modes = Add<mode_selection>();
		Engine.Step();
		Assert.Equal(0, cards.AnimCounter);
		Assert.False(cards.comSoonText.activeSelf);

		cards.prevCard();
		Assert.Equal(3, cards.AnimCounter);
		Assert.True(cards.comSoonText.activeSelf);
		Assert.True(cards.cards[3].activeSelf);
		modes.next();
		Assert.True(modes.gameObject.activeSelf);
		Assert.False(PlayerPrefs.HasKey("Knock_out"));

		cards.nextCard();
		cards.nextCard();
		Assert.Equal(1, cards.AnimCounter);
		Assert.False(cards.comSoonText.activeSelf);
		modes.next();
		Assert.Equal(1, PlayerPrefs.GetInt("Knock_out"));
		Assert.Equal(0, PlayerPrefs.GetInt("Race"));
		Assert.False(modes.gameObject.activeSelf);
		Assert.Equal(0.2f, sounds.GetComponent<AudioSource>().oneShots[^1].Value);
	}

	level_selection Tracks()
	{
		MenuSounds();
		level_selection tracks = Add<level_selection>();
		Engine.Step();
		return tracks;
	}

	/// <summary>An arrow button, then the slide-out that lets the next tap through.</summary>
	static void Arrow(System.Action press)
	{
		press();
		Engine.Run(0.6f);
	}

	[Fact]
	public void Track_arrows_reach_track_4_both_ways_and_it_can_be_bought_and_played()
	{
		level_selection tracks = Tracks();
		Arrow(tracks.trackNext);
		Arrow(tracks.trackNext);
		Arrow(tracks.trackNext);
		Assert.Equal(4, tracks.trackCount);
		Assert.True(tracks.track4.activeSelf);
		Assert.Equal("$ 30000", tracks.trackCashText.text);
		Assert.True(tracks.buybtn.activeSelf);
		Assert.False(tracks.FreeButton.activeSelf || tracks.playbtn.activeSelf);
		Arrow(tracks.trackNext);
		Assert.Equal(1, tracks.trackCount);
		Assert.True(tracks.playbtn.activeSelf);

		PlayerPrefs.SetInt("l4", 2);
		Arrow(tracks.trackPrev);
		Assert.Equal(4, tracks.trackCount);
		Assert.True(tracks.FreeButton.activeSelf);
		Assert.False(tracks.buybtn.activeSelf);

		PlayerPrefs.SetInt("Cash", 30001);
		tracks.BUYFtn();
		Assert.Equal("yes", PlayerPrefs.GetString("track4Lock"));
		Assert.Equal(1, PlayerPrefs.GetInt("Cash"));
		Assert.True(tracks.playbtn.activeSelf);
		tracks.next();
		Engine.Run(7.9f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Level_4", Application.loadedLevelName);
	}

	model_selection Bikes()
	{
		MenuSounds();
		bike_at_model_selection bikes = Add<bike_at_model_selection>("bike_parent");
		bikes.bike_obj.transform.SetParent(bikes.transform);
		model_selection screen = Add<model_selection>();
		screen.bike_parent = bikes.gameObject;
		Engine.Step();
		return screen;
	}

	[Fact]
	public void Free_bike_opens_the_no_ad_panel_without_a_video_and_unlocks_with_one()
	{
		model_selection screen = Bikes();
		screen.next_biker();
		Assert.True(screen.FreeButton.activeSelf);

		screen.FreeBike();
		Assert.True(screen.Noad.activeSelf);
		Assert.False(screen.own_category.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Biker_1_unlocked"));
		screen.CloseNoad();
		Assert.True(screen.own_category.activeSelf);

		AdsManager.Instance.GiveVideoForTest();
		screen.FreeBike();
		Assert.Equal(1, PlayerPrefs.GetInt("Biker_1_unlocked"));
		Engine.Run(0.3f);
		Assert.True(screen.play_btn.activeSelf);
		Assert.False(screen.FreeButton.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("b2"));
	}

	[Fact]
	public void Free_track_opens_the_no_ad_panel_without_a_video_and_unlocks_with_one()
	{
		level_selection tracks = Tracks();
		Arrow(tracks.trackNext);
		Assert.True(tracks.FreeButton.activeSelf);

		tracks.FreeTrack();
		Assert.True(tracks.Noad.activeSelf);
		Assert.False(tracks.own_cat.activeSelf);
		Assert.NotEqual("yes", PlayerPrefs.GetString("track2Lock"));
		tracks.CloseNoad();

		AdsManager.Instance.GiveVideoForTest();
		tracks.FreeTrack();
		Assert.Equal("yes", PlayerPrefs.GetString("track2Lock"));
		Engine.Run(0.3f);
		Assert.True(tracks.playbtn.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("l3"));
	}
}
