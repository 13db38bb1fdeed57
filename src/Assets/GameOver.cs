/*
 * Decides when a round is over and which message to show. It fades in the game-over images and
 * text. CameraFollowsPlayer sets the dead flags, and Timer reads gameOver to stop counting.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
	public bool gameOver;
	public bool player1dead;
	public bool player2dead;
	public int firstDeath;
	public GameObject lost;
	public GameObject closeNextLevel;
	public Text info;
	public float alpha;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// When both players are dead neither branch runs, so firstDeath keeps the player who died
		// first.
		if (player1dead && !player2dead) {
			firstDeath = 1;
		} if (!player1dead && player2dead) {
			firstDeath = 2;
		}

		if (gameOver)
			alpha += 0.02f;
		lost.GetComponent<CanvasRenderer>().SetColor(new Color(1,1,1, alpha));
		closeNextLevel.GetComponent<CanvasRenderer>().SetColor(new Color(1,1,1, alpha));
		info.GetComponent<CanvasRenderer>().SetColor(new Color(1,1,1, alpha));

		//Nicht Multiplayer
		if (player1dead && PlayerPrefs.GetString("Multiplayer") == "AUS" || (player1dead && player2dead)) {
			gameOver = true;
			int aktuellesLvl = PlayerPrefs.GetInt("Level");
			string timerFormatted = PlayerPrefs.GetString("Highscore" + aktuellesLvl);

			// Checks whether the stored time has at least one hour or minute, which is the unlock
			// rule used by CloseLevels and KeyControl.
			if (int.Parse(timerFormatted.Substring(0,2)) > 0 || int.Parse(timerFormatted.Substring(4,2)) > 0) { 
				info.text = "Try again! :) \n (or go to the next level)"; 
				if (aktuellesLvl == 5) {//Wenn Lvl5
					info.text = "Try again! :) \n (or finish the game)";
				}
			}
			else { //Wenn Highscore = 0
				info.text = "Your highscore must be at least \n 1 Min to unlock the next level"; 
				if (aktuellesLvl == 5) {//Wenn Lvl5
					info.text = "Your highscore must be at least \n 1 Min to finish the game";
				}
			}
		}
		
		// In multiplayer this runs each frame once anyone has died and overwrites the text above.
		if (PlayerPrefs.GetString("Multiplayer") == "AN") {
			if (firstDeath == 1) {
				print ("GAME OVER");
				info.text = "Player 2 wins \n Try again! ";
			} if (firstDeath == 2) {
				info.text = "Player 1 wins \n Try again!";
			}
		}
	}

}
