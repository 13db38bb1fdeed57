/*
 * Handles keyboard shortcuts for level selection, restart, menu and pause. It also has a key
 * combination that unlocks every level. Levels 2 to 5 load only when the previous level's stored
 * highscore reaches one minute.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyControl : MonoBehaviour {
	private string timerFormatted;
	bool getAxisDown;
	public RawImage pauseImage;
	int timeScale = 1;

	// Update is called once per frame
	void Update () {
		// The else-if chain acts on only the first matched axis per frame.
		if (Input.GetAxisRaw("GoToLevel1") == 1) {
			PlayerPrefs.SetInt("Level", 1);
			Application.LoadLevel("Level1");
		}
		else if (Input.GetAxisRaw("GoToLevel2 (if enabled)") == 1) {
			LoadLevel(2);
		}
		else if (Input.GetAxisRaw("GoToLevel3 (if enabled)") == 1) {
			LoadLevel(3);
		}
		else if (Input.GetAxisRaw("GoToLevel4 (if enabled)") == 1) {
			LoadLevel(4);
		}
		else if (Input.GetAxisRaw("GoToLevel5 (if enabled)") == 1) {
			LoadLevel(5);
		}
		else if (Input.GetAxisRaw("Restart") == 1) {
			Application.LoadLevel(Application.loadedLevel);
		}
		else if (Input.GetAxisRaw("Menü") == 1) {
			Application.LoadLevel("Game");
		}

		//Alle Level freischalten
		if (Input.GetKey("h") && Input.GetKey("e") && Input.GetKeyDown("y") && Input.GetKeyDown("x")) {
			PlayerPrefs.SetString("Highscore1", "00h:01m:00s:000ms");
			PlayerPrefs.SetString("Highscore2", "00h:01m:00s:000ms");
			PlayerPrefs.SetString("Highscore3", "00h:01m:00s:000ms");
			PlayerPrefs.SetString("Highscore4", "00h:01m:00s:000ms");
			PlayerPrefs.SetString("Highscore5", "00h:01m:00s:000ms");
		}

		//Toggle Pause GUI
		if (pauseImage != null) {
			// getAxisDown latches the press, so holding Pause toggles only once; it is cleared
			// when the axis returns to 0.
			if (Input.GetAxisRaw("Pause") == 1 && getAxisDown == false) {
				getAxisDown = true;
				if (timeScale == 1) {
					pauseImage.enabled = true;
					timeScale = 0;
				}
				else {
					pauseImage.enabled = false;
					timeScale = 1;
				}
			}
			if (Input.GetAxisRaw("Pause") == 0) {
				getAxisDown = false;
			}
			// Applied every frame while a pause image exists, so the stored timeScale always wins.
			Time.timeScale = timeScale;
		}
	}

	/// <summary>
	/// Loads Level&lt;level&gt; and records it in "Level" only if the previous level's highscore
	/// has a nonzero hour or minute field; otherwise it does nothing.
	/// </summary>
	void LoadLevel(int level) {
		timerFormatted = PlayerPrefs.GetString("Highscore" + (level-1)); //Nur Level2 wird freigeschalten, wenn Lvl1 erreicht.
		if (int.Parse(timerFormatted.Substring(0,2)) > 0 || int.Parse(timerFormatted.Substring(4,2)) > 0) {
			PlayerPrefs.SetInt("Level", level);
			Application.LoadLevel("Level" + level);
		}
	}
}
