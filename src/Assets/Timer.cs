/*
 * Counts the run time for the current level, draws it on screen, and stores it as the level's
 * highscore when it reaches or passes the saved time. The highscore lives in PlayerPrefs as
 * "HHh:MMm:SSs:mmmms" under the key chosen in Start from "Level". The timer stops once the
 * GameOver component on the same object reports gameOver. Each new highscore slides the banner in
 * from the left.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public float timer;
	public string timerFormatted;
	private string zerlegung; //Letzter Highscore
	private float highscoreTextX; //Position, an der der New Highscore-Text stehen bleibt
	private GUIStyle fontWhite;
	public int aktuellesLvl;
	public string levelHighscore;
	public GameObject newHighscoreText;
	AudioSource audioPlay;
	bool einmalHighScoreSound = true;
	
	
	// Use this for initialization
	void Start () {
		audioPlay = GetComponent<AudioSource>();
		// Stores the banner's resting x, then moves it one screen width to the left so
		// NewHighscore can slide it back in.
		highscoreTextX = newHighscoreText.transform.position.x;
		newHighscoreText.transform.Translate(-Screen.width, 0, 0);
		
		fontWhite = new GUIStyle();
		fontWhite.fontSize = 25;
		
		
		aktuellesLvl = PlayerPrefs.GetInt("Level");
		if (aktuellesLvl == 1) {levelHighscore = "Highscore1";}
		if (aktuellesLvl == 2) {levelHighscore = "Highscore2";}
		if (aktuellesLvl == 3) {levelHighscore = "Highscore3";}
		if (aktuellesLvl == 4) {levelHighscore = "Highscore4";}
		// Levels outside 1 to 5 leave levelHighscore unset.
		if (aktuellesLvl == 5) {levelHighscore = "Highscore5";}
		
	}
	
	void FixedUpdate () {
		if (!GetComponent<GameOver>().gameOver) {
			// Inside FixedUpdate, Time.deltaTime returns the fixed step.
			timer += Time.deltaTime;
		}
		System.TimeSpan zeitDifferenz = System.TimeSpan.FromSeconds(timer);
		if (!GetComponent<GameOver>().gameOver) {
			// timerFormatted freezes at game over, so the last run time stays on screen.
			timerFormatted = string.Format("{0:D2}h:{1:D2}m:{2:D2}s:{3:D3}ms", zeitDifferenz.Hours, zeitDifferenz.Minutes, zeitDifferenz.Seconds, zeitDifferenz.Milliseconds);
			if (zeitDifferenz.Minutes >= 1) {
				print ("LEVEL GESCHAFFT");
			}
		}
		
		
		// A missing key is seeded with zero time and the banner is hidden.
		if (PlayerPrefs.HasKey(levelHighscore) == false) {
			PlayerPrefs.SetString (levelHighscore, "00h:00m:00s:000ms");
			newHighscoreText.SetActive(false);
		} else {
			zerlegung = PlayerPrefs.GetString(levelHighscore);
		}
		
		if (PlayerPrefs.GetString(levelHighscore) == "00h:00m:00s:000ms") {
			newHighscoreText.SetActive(false);
		}
		
		//New Highscore-Text und Highscore-Zeit abändern
		
		//Stunden größer
		if (zeitDifferenz.Hours > int.Parse(zerlegung.Substring(0,2))) {
			NewHighscore();
		}
		//Stunden gleich
		else if (zeitDifferenz.Hours == int.Parse(zerlegung.Substring(0,2))) {
			//Minuten größer
			if (zeitDifferenz.Minutes > int.Parse(zerlegung.Substring(4,2))) {
				NewHighscore();
			}
			//Minuten gleich
			else if (zeitDifferenz.Minutes == int.Parse(zerlegung.Substring(4,2))) {
				//Sekunden größer
				if (int.Parse(timerFormatted.Substring(8,2)) > int.Parse(zerlegung.Substring(8,2))) {
					NewHighscore();
				}
				//Sekunden gleich
				else if (int.Parse(timerFormatted.Substring(8,2)) == int.Parse(zerlegung.Substring(8,2)) && int.Parse(timerFormatted.Substring(12,1)) >= int.Parse(zerlegung.Substring(12,1))) {
					NewHighscore();
				}
			}
		}
		
	}//FixedUpdate
	void OnGUI() {
		fontWhite.normal.textColor = new Color(1, 1, 1, 1);
		GUI.Label (new Rect (Screen.width/3f, 10, Screen.width, 100), timerFormatted, fontWhite); //Ingame-Timer
	}
	
	/// <summary>
	/// Saves the current time and moves the banner right by Screen.width/192*2, capped at its
	/// resting x. The division is integer, so a width of 1920 gives a 20-pixel step.
	/// </summary>
	void NewHighscore() {
		print ("NEUER HIGHSCORE: " + timerFormatted);
		PlayerPrefs.SetString (levelHighscore, timerFormatted);
		newHighscoreText.transform.position = new Vector3(Mathf.Min(newHighscoreText.transform.position.x + Screen.width/192*2, highscoreTextX), newHighscoreText.transform.position.y, newHighscoreText.transform.position.z);
		if (einmalHighScoreSound && PlayerPrefs.GetString("Geräusche") == "AN") {
			audioPlay.Play();
		}
		// The flag is cleared even when sounds are off, so the sound cannot play later in the same
		// run.
		einmalHighScoreSound = false;
	}
	
		
}
