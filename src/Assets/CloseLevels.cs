/*
 * Shows or hides the lock overlays on levels 2 to 5 in the menu. A level is open when the previous
 * level's stored highscore has at least one hour or one minute. Any nonzero menustatus on the
 * sibling OnClick component hides all overlays.
 */
using UnityEngine;

public class CloseLevels : MonoBehaviour {

	public GameObject closeLevel2;
	public GameObject closeLevel3;
	public GameObject closeLevel4;
	public GameObject closeLevel5;
	public string timerFormatted;
	public string levelHighscore;
	
	// Use this for initialization
	void Start () {
		// Seeds all five highscores only when Highscore1 is missing, so the parsing below finds a
		// valid "00h:00m:..." string.
		if (PlayerPrefs.HasKey("Highscore1") == false) {
			PlayerPrefs.SetString ("Highscore1", "00h:00m:00s:000ms");
			PlayerPrefs.SetString ("Highscore2", "00h:00m:00s:000ms");
			PlayerPrefs.SetString ("Highscore3", "00h:00m:00s:000ms");
			PlayerPrefs.SetString ("Highscore4", "00h:00m:00s:000ms");
			PlayerPrefs.SetString ("Highscore5", "00h:00m:00s:000ms");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Highscore i controls the overlay of level i+1, so i runs from 1 to 4.
		for (int i = 1; i < 5; i++) {
			timerFormatted = PlayerPrefs.GetString("Highscore" + i);
			// Characters 0-1 hold the hours and characters 4-5 hold the minutes.
			if (int.Parse(timerFormatted.Substring(0,2)) > 0 || int.Parse(timerFormatted.Substring(4,2)) > 0 || GetComponent<OnClick>().menustatus != 0) {
				if (i == 1) { closeLevel2.SetActive(false); }
				if (i == 2) { closeLevel3.SetActive(false); }
				if (i == 3) { closeLevel4.SetActive(false); }
				if (i == 4) { closeLevel5.SetActive(false); }
			} else if (GetComponent<OnClick>().menustatus == 0) {
				if (i == 1) { closeLevel2.SetActive(true); }
				if (i == 2) { closeLevel3.SetActive(true); }
				if (i == 3) { closeLevel4.SetActive(true); }
				if (i == 4) { closeLevel5.SetActive(true); }
			}
		}
	}
}
