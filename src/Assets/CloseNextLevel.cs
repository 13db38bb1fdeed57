/*
 * Shows the next-level overlay when the current level's highscore is under one minute. Hides the
 * overlay as soon as the highscore reaches a minute.
 */
using UnityEngine;

public class CloseNextLevel : MonoBehaviour {

	public GameObject closeNextLevel;
	public string timerFormatted;
	public string levelHighscore;
	int aktuellesLvl;

	// Use this for initialization
	void Start () {
		aktuellesLvl = PlayerPrefs.GetInt("Level");
		timerFormatted = PlayerPrefs.GetString("Highscore" + aktuellesLvl);
		if (int.Parse(timerFormatted.Substring(0,2)) == 0 && int.Parse(timerFormatted.Substring(4,2)) == 0) {
			closeNextLevel.SetActive(true);
		}
	}
	void Update () {
		timerFormatted = PlayerPrefs.GetString("Highscore" + aktuellesLvl);
		if (int.Parse(timerFormatted.Substring(0,2)) > 0 || int.Parse(timerFormatted.Substring(4,2)) > 0) {
			// Update only hides the overlay; it is shown only in Start.
			closeNextLevel.SetActive(false);
		}
	}
}
