/*
 * Lowers the camera after a falling player and records when each player falls past the limit.
 * Player 2 is checked only when the "Multiplayer" preference is "AN". Deaths are reported through
 * the flags on levelManager's GameOver component, which this class also reads to choose whom to
 * follow.
 */
using UnityEngine;

public class CameraFollowsPlayer : MonoBehaviour {

	public GameObject player1;
	public GameObject player2;
	public GameObject levelManager;
	private Vector3 vector3;
	AudioSource audioPlay;
	
	public float manuellY;
	/// <summary>
	/// Sound state per player: 0 alive, 1 died with sound pending, 2 sound played, so each death
	/// sound plays at most once.
	/// </summary>
	int soundForPlayer1;
	int soundForPlayer2;
	
	// Use this for initialization
	void Start () {
		audioPlay = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {


		if (player1 != null) {
			// Follow band: below -2.5 but still above -manuellY.
			if (player1.transform.position.y < -2.5 && player1.transform.position.y > -manuellY) { //ist -2.5
				// While player 2 is alive in multiplayer the camera does not follow player 1.
				if (PlayerPrefs.GetString("Multiplayer") == "AN" && !levelManager.GetComponent<GameOver>().player2dead) { 
				}
				else {
					// Keeps the camera's x and z and sets y to the player's y plus manuellY; with
					// manuellY 20 and the player at -5 the camera goes to 15.
					vector3 = new Vector3(gameObject.transform.position.x - player1.transform.position.x, manuellY, gameObject.transform.position.z - player1.transform.position.z);
					gameObject.transform.position = player1.transform.position + vector3;
				}
			}
			else if (player1.transform.position.y <= -manuellY) {
				// Past the limit the body is pushed 10 more units down every frame, and the dead
				// flag is set again each frame.
				player1.transform.position = new Vector3(player1.transform.position.x, player1.transform.position.y - 10, player1.transform.position.z);
				if (soundForPlayer1 == 0)
					soundForPlayer1 = 1;
				levelManager.GetComponent<GameOver>().player1dead = true;
				print ("PLAYER 1 DIED");
			}
		}
		if (PlayerPrefs.GetString("Multiplayer") == "AN" && player2 != null) {
			if (player2.transform.position.y < -2.5 && player2.transform.position.y > -manuellY) {
				// Player 2 is followed only after player 1 has died.
				if (levelManager.GetComponent<GameOver>().player1dead) {
					vector3 = new Vector3(gameObject.transform.position.x - player2.transform.position.x, manuellY, gameObject.transform.position.z - player2.transform.position.z);
					gameObject.transform.position = player2.transform.position + vector3;
				}	
			}
			else if (player2.transform.position.y <= -manuellY) {
				player2.transform.position = new Vector3(player2.transform.position.x, player2.transform.position.y - 10, player2.transform.position.z);
				if (soundForPlayer2 == 0)
					soundForPlayer2 = 1;
				levelManager.GetComponent<GameOver>().player2dead = true;
				print ("PLAYER 2 DIED");
			}
		}
		
		// If sounds are not "AN", a pending state stays at 1 and plays once sounds are switched
		// on.
		if (PlayerPrefs.GetString("Geräusche") == "AN") {
			if (soundForPlayer1 == 1) {
				audioPlay.Play();
				soundForPlayer1 = 2;
			}
			if (soundForPlayer2 == 1) {
				audioPlay.Play();
				soundForPlayer2 = 2;
			}
		}
	}//Update
}//Class
