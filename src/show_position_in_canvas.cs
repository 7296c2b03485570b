/*
 * Fills one results row of a race standings canvas when the row is enabled, using the
 * set_positions component on position_obj as its source. A row whose which_pos_to_show falls
 * inside pos shows a racer still in the order. For that row, the player's own name and country
 * come from PlayerPrefs, and any other racer's object name is matched against a fixed list to pick
 * a country label and, when the Language pref is Chinese, a Chinese name and country. A row past
 * the end of pos reads eleminated_bikes instead and labels the racer as knocked out or not
 * participating, depending on the Knock_out pref.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_position_in_canvas : MonoBehaviour {

	/// <summary>
	/// Slot this row shows: indexes below pos.Length read pos, and larger ones read
	/// eleminated_bikes.
	/// </summary>
	public int which_pos_to_show;
	/// <summary>
	/// Must carry a set_positions component, which each use below fetches again with GetComponent.
	/// </summary>
	public GameObject position_obj;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {}	


	/// <summary>
	/// Runs every time the row is activated, so the labels are rebuilt from the standings at that
	/// moment and not again until the next activation.
	/// </summary>
	void OnEnable()
	{
		// Rows inside the current order show a racer still in the race; the else branch handles
		// rows past its end.
		if (which_pos_to_show < position_obj.GetComponent<set_positions> ().pos.Length) {

			// The row needs children called Name, Panel and status. FindChild returns null for a
			// missing child, and the .gameObject access then throws.
			GameObject Name = transform.FindChild ("Name").gameObject;

			// Panel is switched on only for the row holding the object tagged Player, and off for
			// every other row.
			if (position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].tag == "Player")
				transform.FindChild ("Panel").gameObject.SetActive (true);
			else
				transform.FindChild ("Panel").gameObject.SetActive (false);

			if (position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].tag == "Player") {
				// The player's name and country come from PlayerPrefs rather than from the racer
				// object.
				Name.GetComponent<Text> ().text = PlayerPrefs.GetString ("playerNamee");
				transform.FindChild ("status").gameObject.GetComponent<Text> ().text = PlayerPrefs.GetString ("countryNamee");
			} else {
				// Other racers start with their object name; the chain below overrides it for
				// known names.
				Name.GetComponent<Text> ().text = position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name;
				// Each known name sets the status text to an English country name. When Language
				// is Chinese, it sets a Chinese country name instead and also replaces the name
				// with a Chinese one. A name outside this chain keeps its object name and leaves
				// status as it was.
				if(position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name == "Aaric")
				{
					// Any Language value other than exactly Chinese, including a missing key,
					// takes the English country.
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						transform.FindChild ("status").GetComponent<Text> ().text = "德国";
						// Replaces the object name set above only in the Chinese case.
						Name.GetComponent<Text>().text = "阿隆";
					}
					else
						transform.FindChild ("status").GetComponent<Text> ().text = "Germany";
				}
				else if(position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name == "Barth")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						transform.FindChild ("status").GetComponent<Text> ().text = "英国";
						Name.GetComponent<Text>().text = "盖伊";
					}
					else
						transform.FindChild ("status").GetComponent<Text> ().text = "United Kingdom";
				}
				else if(position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name == "Calvin")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						transform.FindChild ("status").GetComponent<Text> ().text = "法国";
						Name.GetComponent<Text>().text = "本尼";
					}
					else
						transform.FindChild ("status").GetComponent<Text> ().text = "France";
				}
				else if(position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name == "David")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						transform.FindChild ("status").GetComponent<Text> ().text = "澳大利亚";
						Name.GetComponent<Text>().text = "荷马";
					}
					else
						transform.FindChild ("status").GetComponent<Text> ().text = "Australia";
				}
				else if(position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name == "Alix")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						transform.FindChild ("status").GetComponent<Text> ().text = "俄国";
						Name.GetComponent<Text>().text = "吉尔";
					}
					else
						transform.FindChild ("status").GetComponent<Text> ().text = "Russia";
				}
				else if(position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name == "Edward")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						transform.FindChild ("status").GetComponent<Text> ().text = "南非";
						Name.GetComponent<Text>().text = "罗文";
					}
					else
						transform.FindChild ("status").GetComponent<Text> ().text = "South Africa";
				}
				else if(position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name == "Amiir")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						transform.FindChild ("status").GetComponent<Text> ().text = "美国";
						Name.GetComponent<Text>().text = "奇科";
					}
					else
						transform.FindChild ("status").GetComponent<Text> ().text = "America";
				}
				else if(position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name == "Terry")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						transform.FindChild ("status").GetComponent<Text> ().text = "土耳其";
						Name.GetComponent<Text>().text = "凯斯";
					}
					else
						transform.FindChild ("status").GetComponent<Text> ().text = "Turkey";
				}
				else if(position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name == "Sax")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						transform.FindChild ("status").GetComponent<Text> ().text = "奥地利";
						Name.GetComponent<Text>().text = "伊万";
					}
					else
						transform.FindChild ("status").GetComponent<Text> ().text = "Austria";
				}
				else if(position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name == "Zach")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						transform.FindChild ("status").GetComponent<Text> ().text = "日本";
						Name.GetComponent<Text>().text = "丹尼";
					}
					else
						transform.FindChild ("status").GetComponent<Text> ().text = "Japan";
				}
				else if(position_obj.GetComponent<set_positions> ().pos [which_pos_to_show].name == "Gary")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						// This is the last known name. Adding a racer means adding a branch here
						// and in both eliminated-row chains below, which compare the same names.
						transform.FindChild ("status").GetComponent<Text> ().text = "意大利";
						Name.GetComponent<Text>().text = "米克";
					}
					else
						transform.FindChild ("status").GetComponent<Text> ().text = "Italy";
				}
			}
		} else {
			
			// Rows past the end of pos map to eleminated_bikes at index |pos.Length -
			// which_pos_to_show|. Example: with pos.Length 5, slot 5 reads entry 0 and slot 7
			// reads entry 2. Knock_out 1 labels the racer knocked out; any other value, or no key,
			// labels them not participating.
			if (PlayerPrefs.GetInt ("Knock_out", 0) == 1) {
				GameObject Name = transform.FindChild ("Name").gameObject;
				// Here the player is recognised by the object name Player, not by the Player tag
				// used above.
				if (position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Player") {
					Name.GetComponent<Text> ().text = PlayerPrefs.GetString ("playerNamee");
					// This country text is replaced by the knocked-out label a few lines down, so
					// only the name remains on screen.
					transform.FindChild ("status").gameObject.GetComponent<Text> ().text = PlayerPrefs.GetString ("countryNamee");
					
				} else {
					
					// Uses the same name lookup as for active racers, but only the name changes.
					// No country is written, because status is overwritten below.
					Name.GetComponent<Text> ().text = position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name;
					if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Aaric")
					{
						if(PlayerPrefs.GetString("Language") == "Chinese")
						{
							Name.GetComponent<Text>().text = "阿隆";
						}
					}
					else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Barth")
					{
						if(PlayerPrefs.GetString("Language") == "Chinese")
						{
							Name.GetComponent<Text>().text = "盖伊";
						}
					}
					else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Calvin")
					{
						if(PlayerPrefs.GetString("Language") == "Chinese")
						{
							Name.GetComponent<Text>().text = "本尼";
						}
					}
					else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "David")
					{
						if(PlayerPrefs.GetString("Language") == "Chinese")
						{
							Name.GetComponent<Text>().text = "荷马";
						}
					}
					else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Alix")
					{
						if(PlayerPrefs.GetString("Language") == "Chinese")
						{
							Name.GetComponent<Text>().text = "吉尔";
						}
					}
					else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Edward")
					{
						if(PlayerPrefs.GetString("Language") == "Chinese")
						{
							Name.GetComponent<Text>().text = "罗文";
						}
					}
					else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Amiir")
					{
						if(PlayerPrefs.GetString("Language") == "Chinese")
						{
							Name.GetComponent<Text>().text = "奇科";
						}
					}
					else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Terry")
					{
						if(PlayerPrefs.GetString("Language") == "Chinese")
						{
							Name.GetComponent<Text>().text = "凯斯";
						}
					}
					else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Sax")
					{
						if(PlayerPrefs.GetString("Language") == "Chinese")
						{
							Name.GetComponent<Text>().text = "伊万";
						}
					}
					else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Zach")
					{
						if(PlayerPrefs.GetString("Language") == "Chinese")
						{
							Name.GetComponent<Text>().text = "丹尼";
						}
					}
					else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Gary")
					{
						if(PlayerPrefs.GetString("Language") == "Chinese")
						{
							Name.GetComponent<Text>().text = "米克";
						}
					}
				}
				
				// Pos is hidden only for knocked-out rows; the not-participating branch leaves it
				// as it was.
				transform.FindChild ("Pos").gameObject.SetActive (false);
				
				// From here on, Name holds the status child.
				Name = transform.FindChild ("status").gameObject;
				
				Name.SetActive (true);
				// Chinese takes the Chinese label; any other Language value takes Knocked Out.
				if(PlayerPrefs.GetString("Language") == "Chinese")
				{
					Name.GetComponent<Text> ().text = "你失败了";
				}
				else
				{
					Name.GetComponent<Text> ().text = "Knocked Out";
				}
				// Panel is hidden on every eliminated row, so it does not appear here even for the
				// player.
				transform.FindChild ("Panel").gameObject.SetActive (false);
			}
			else
			{
				// This branch has no player case: the entry's object name is shown as it is, then
				// replaced only if it matches a known name.
				GameObject Name = transform.FindChild ("Name").gameObject;
				
				Name.GetComponent<Text> ().text = position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name;
				// Only the name is localized here; status gets the fixed label below.
				if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Aaric")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						Name.GetComponent<Text>().text = "阿隆";
					}
				}
				else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Barth")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						Name.GetComponent<Text>().text = "盖伊";
					}
				}
				else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Calvin")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						Name.GetComponent<Text>().text = "本尼";
					}
				}
				else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "David")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						Name.GetComponent<Text>().text = "荷马";
					}
				}
				else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Alix")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						Name.GetComponent<Text>().text = "吉尔";
					}
				}
				else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Edward")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						Name.GetComponent<Text>().text = "罗文";
					}
				}
				else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Amiir")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						Name.GetComponent<Text>().text = "奇科";
					}
				}
				else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Terry")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						Name.GetComponent<Text>().text = "凯斯";
					}
				}
				else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Sax")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						Name.GetComponent<Text>().text = "伊万";
					}
				}
				else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Zach")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						Name.GetComponent<Text>().text = "丹尼";
					}
				}
				else if(position_obj.GetComponent<set_positions> ().eleminated_bikes [Mathf.Abs(position_obj.GetComponent<set_positions> ().pos.Length - which_pos_to_show)].name == "Gary")
				{
					if(PlayerPrefs.GetString("Language") == "Chinese")
					{
						Name.GetComponent<Text>().text = "米克";
					}
				}
				
				
				// As in the knocked-out branch, Name now refers to the status child.
				Name = transform.FindChild ("status").gameObject;
				Name.SetActive (true);
				// Chinese selects the Chinese label; every other value selects Not Participating.
				if(PlayerPrefs.GetString("Language") == "Chinese")
				{
					Name.GetComponent<Text> ().text = "不参加";
				}
				else
				{
					Name.GetComponent<Text> ().text = "Not Participating";
				}
				// Panel is hidden the same way as for knocked-out rows.
				transform.FindChild ("Panel").gameObject.SetActive (false);
			}
		}
	}
}
