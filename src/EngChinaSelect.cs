/*
 * Shows either the English or the Chinese version of each menu label, button and panel, according
 * to the saved "Language" preference, and hides the other version. Each element has an English and
 * a Chinese GameObject, both assigned in the inspector. Awake runs one of two branches that put
 * every pair into opposite states. Some pairs are switched by enabling or disabling only their
 * Image component, and the others with SetActive on the whole object. Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class EngChinaSelect : MonoBehaviour {

	/// <summary>
	/// English variants. Every one must be assigned in the inspector: both branches of Awake
	/// dereference all of them, and a missing one throws and skips the toggles after it.
	/// </summary>
	public GameObject performanceEng;
	public GameObject inappEng;
	public GameObject removAdsEng;
	public GameObject fifteenEng;
	public GameObject fortyFiveEng;
	public GameObject getFreeEng;
	public GameObject buyEng;
	public GameObject notEnfEng;
	public GameObject purchEng;
	public GameObject titleEng;
	public GameObject noadEng;
	public GameObject modeSelectEng;
	public GameObject quickRaceEng;
	public GameObject knockOutEng;
	public GameObject careerEng;
	public GameObject timeTrialEng;
	public GameObject comingSoonEng;
	public GameObject trackSelectEng;
	public GameObject opponentEng;
	public GameObject lapsEng;
	public GameObject splashEng;
	public GameObject lockEng;
	public GameObject inapptrackEng;
	public GameObject buyTrackEng;
	public GameObject getFreeTrackEng;
	public GameObject noadTrackEng;
	public GameObject notEnfTrackEng;

	/// <summary>
	/// Chinese counterparts, paired with the English fields by the same name stem (performanceEng
	/// with performanceCn, and so on).
	/// </summary>
	public GameObject performanceCn;
	public GameObject inappCn;
	public GameObject removAdsCn;
	public GameObject fifteenCn;
	public GameObject fortyFiveCn;
	public GameObject getFreeCn;
	public GameObject buyCn;
	public GameObject notEnfCn;
	public GameObject purchCn;
	public GameObject titleCn;
	public GameObject noadCn;
	public GameObject modeSelectCn;
	public GameObject quickRaceCn;
	public GameObject knockOutCn;
	public GameObject careerCn;
	public GameObject timeTrialCn;
	public GameObject comingSoonCn;
	public GameObject trackSelectCn;
	public GameObject opponentCn;
	public GameObject lapsCn;
	public GameObject splashCn;
	public GameObject lockCn;
	public GameObject inapptrackCn;
	public GameObject buyTrackCn;
	public GameObject getFreeTrackCn;
	public GameObject noadTrackCn;
	public GameObject notEnfTrackCn;

	// Use this for initialization
	void Awake () {
		// Only the exact string "Chinese" selects the Chinese set. An unset key or any other value
		// takes the English branch. Because this runs in Awake, the swap is done before the
		// scene's first frame is drawn.
		if (PlayerPrefs.GetString("Language") == "Chinese") {
			
			// Disabling only the Image hides that graphic but leaves the GameObject, its children
			// and its scripts active. These objects must carry an Image, or GetComponent returns
			// null and the assignment throws. The elements handled with SetActive are switched off
			// entirely.
			performanceEng.GetComponent<Image>().enabled=false;
			opponentEng.GetComponent<Image>().enabled=false;
			getFreeEng.SetActive(false);
			getFreeTrackEng.SetActive(false);
			buyEng.SetActive(false);
			buyTrackEng.SetActive(false);
			noadEng.SetActive(false);
			lapsEng.SetActive(false);
			noadTrackEng.SetActive(false);
			trackSelectEng.SetActive(false);
			purchEng.GetComponent<Image>().enabled=false;
			quickRaceEng.GetComponent<Image>().enabled=false;
			knockOutEng.GetComponent<Image>().enabled=false;
			careerEng.GetComponent<Image>().enabled=false;
			timeTrialEng.GetComponent<Image>().enabled=false;
			inappEng.GetComponent<Image>().enabled=false;
			inapptrackEng.GetComponent<Image>().enabled=false;
			removAdsEng.SetActive(false);
			fifteenEng.SetActive(false);
			fortyFiveEng.SetActive(false);
			notEnfEng.SetActive(false);
			notEnfTrackEng.SetActive(false);
			titleEng.SetActive(false);
			modeSelectEng.SetActive(false);
			comingSoonEng.SetActive(false);
			lockEng.SetActive(false);
			splashEng.SetActive(false);


			// The Chinese set is turned on with the same mix of Image toggles and SetActive calls
			// used to turn the English set off, so each pair keeps the same switching method in
			// both directions.
			performanceCn.GetComponent<Image>().enabled=true;
			opponentCn.GetComponent<Image>().enabled=true;
			getFreeCn.SetActive(true);
			getFreeTrackCn.SetActive(true);
			buyCn.SetActive(true);
			buyTrackCn.SetActive(true);
			noadCn.SetActive(true);
			lapsCn.SetActive(true);
			noadTrackCn.SetActive(true);
			trackSelectCn.SetActive(true);
			purchCn.GetComponent<Image>().enabled=true;
			quickRaceCn.GetComponent<Image>().enabled=true;
			knockOutCn.GetComponent<Image>().enabled=true;
			careerCn.GetComponent<Image>().enabled=true;
			timeTrialCn.GetComponent<Image>().enabled=true;
			inappCn.GetComponent<Image>().enabled=true;
			inapptrackCn.GetComponent<Image>().enabled=true;
			removAdsCn.SetActive(true);
			fifteenCn.SetActive(true);
			fortyFiveCn.SetActive(true);
			notEnfCn.SetActive(true);
			notEnfTrackCn.SetActive(true);
			titleCn.SetActive(true);
			modeSelectCn.SetActive(true);
			comingSoonCn.SetActive(true);
			lockCn.SetActive(true);
			splashCn.SetActive(true);

		} else {

			// The English branch mirrors the Chinese one. English elements are forced on rather
			// than left as saved in the scene, so the result does not depend on each object's
			// state in the editor.
			performanceEng.GetComponent<Image>().enabled=true;
			opponentEng.GetComponent<Image>().enabled=true;
			getFreeEng.SetActive(true);
			getFreeTrackEng.SetActive(true);
			buyEng.SetActive(true);
			buyTrackEng.SetActive(true);
			noadEng.SetActive(true);
			lapsEng.SetActive(true);
			noadTrackEng.SetActive(true);
			trackSelectEng.SetActive(true);
			purchEng.GetComponent<Image>().enabled=true;
			quickRaceEng.GetComponent<Image>().enabled=true;
			knockOutEng.GetComponent<Image>().enabled=true;
			careerEng.GetComponent<Image>().enabled=true;
			timeTrialEng.GetComponent<Image>().enabled=true;
			inappEng.GetComponent<Image>().enabled=true;
			inapptrackEng.GetComponent<Image>().enabled=true;
			removAdsEng.SetActive(true);
			fifteenEng.SetActive(true);
			fortyFiveEng.SetActive(true);
			notEnfEng.SetActive(true);
			notEnfTrackEng.SetActive(true);
			titleEng.SetActive(true);
			modeSelectEng.SetActive(true);
			comingSoonEng.SetActive(true);
			lockEng.SetActive(true);
			splashEng.SetActive(true);





			// Chinese elements are hidden member by member in the same order they are shown above.
			performanceCn.GetComponent<Image>().enabled=false;
			opponentCn.GetComponent<Image>().enabled=false;
			getFreeCn.SetActive(false);
			getFreeTrackCn.SetActive(false);
			buyCn.SetActive(false);
			buyTrackCn.SetActive(false);
			noadCn.SetActive(false);
			lapsCn.SetActive(false);
			noadTrackCn.SetActive(false);
			trackSelectCn.SetActive(false);
			purchCn.GetComponent<Image>().enabled=false;
			quickRaceCn.GetComponent<Image>().enabled=false;
			knockOutCn.GetComponent<Image>().enabled=false;
			careerCn.GetComponent<Image>().enabled=false;
			timeTrialCn.GetComponent<Image>().enabled=false;
			inappCn.GetComponent<Image>().enabled=false;
			inapptrackCn.GetComponent<Image>().enabled=false;
			removAdsCn.SetActive(false);
			fifteenCn.SetActive(false);
			fortyFiveCn.SetActive(false);
			notEnfCn.SetActive(false);
			notEnfTrackCn.SetActive(false);
			titleCn.SetActive(false);
			modeSelectCn.SetActive(false);
			comingSoonCn.SetActive(false);
			lockCn.SetActive(false);
			splashCn.SetActive(false);
		}
	}

	/// <summary>
	/// All of the language work happens once in Awake, so a change to "Language" takes effect only
	/// when this component is next loaded.
	/// </summary>
	void Start () {
	
	}

	void Update () {
	
	}
}
