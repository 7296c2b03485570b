using UnityEngine;

/// <summary>
/// The mode cards of the mode screen: 0 quick race, 1 knock-out, 2 career, 3 time trial.
/// AnimCounter is the card shown; cards 2 and 3 can't be played yet and show comSoonText.
/// </summary>
public class Swaping : MonoBehaviour {

	public static Swaping instance;
	public GameObject[] cards;
	public GameObject comSoonText;
	public int AnimCounter;

	void Awake () {
		instance = this;
	}

	public void startupAnim()
	{
		show (0);
	}

	/// <summary>
	/// The right arrow: the next card, wrapping from 3 to 0.
	/// </summary>
	public void nextCard()
	{
		show ((AnimCounter + 1) % cards.Length);
		ToGameMode.instance.wooshSoundFtn();
	}

	/// <summary>
	/// The left arrow: the previous card, wrapping from 0 to 3.
	/// </summary>
	public void prevCard()
	{
		show ((AnimCounter + cards.Length - 1) % cards.Length);
		ToGameMode.instance.wooshSoundFtn();
	}

	void show(int card)
	{
		AnimCounter = card;
		for (int i = 0; i < cards.Length; i++)
		{
			cards [i].SetActive (i == card);
		}
		comSoonText.SetActive (card > 1);
	}
}
