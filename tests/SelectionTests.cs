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
}
