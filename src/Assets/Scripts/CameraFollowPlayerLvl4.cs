/*
 * Keeps the camera 10 above the player it watches each frame, moving only its height, and marks
 * players who reach y -10 or lower as dead on levelManager's GameOver component. In multiplayer
 * the height follows heighest, the higher living player, and the player2 branch runs after
 * player1's so its result wins. A fallen player is pushed a further 10 down every frame and a
 * one-shot sound is armed, played at the end of Update if sounds are on.
 */
using UnityEngine;

public class CameraFollowPlayerLvl4 : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject levelManager;
    public AudioSource audioPlay;
    private Vector3 vector3;

    /// <summary>
    /// Largest y among the living players; while player2 is dead it is not updated and keeps its
    /// last value.
    /// </summary>
    public float heighest;

    // 0 -> AUS, 1 -> An (aber noch nicht gespielt), 2 -> An (schon gespielt)
    int soundForPlayer1 = 0;
    int soundForPlayer2 = 0;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        //dafuer sorgen, dass nur zwischen den Player geachtet wird, die noch nicht sterben
        if (!levelManager.GetComponent<GameOver>().player1dead && !levelManager.GetComponent<GameOver>().player2dead)
        {
            // e.g. players at y 1.5 and 4 give 4.
            heighest = Mathf.Max(player1.transform.position.y, player2.transform.position.y);
        } else if (levelManager.GetComponent<GameOver>().player1dead && !levelManager.GetComponent<GameOver>().player2dead)
        {
            heighest = player2.transform.position.y;
        }

        if (player1 != null)
        {
            if (player1.transform.position.y > -10)
            {
                // The offset keeps the camera's own x and z and sets y to 10, so the camera lands
                // at (camera x, player1 y + 10, camera z).
                vector3 = new Vector3(gameObject.transform.position.x - (player1.transform.position.x), 10, gameObject.transform.position.z - (player1.transform.position.z));
                this.gameObject.transform.position = player1.transform.position + vector3;
            }
            else
            {
                // Repeats every frame while below -10, so the player keeps sinking.
                player1.transform.position = new Vector3(player1.transform.position.x, player1.transform.position.y - 10, player1.transform.position.z);
                if (soundForPlayer1 == 0)
                {
                    soundForPlayer1 = 1;
                }
                levelManager.GetComponent<GameOver>().player1dead = true;
            }
            
        }
        if (PlayerPrefs.GetString("Multiplayer") == "AN" && player2 != null)
        {
            if (player2.transform.position.y > -10)
            {
                if (!levelManager.GetComponent<GameOver>().player2dead)
                {
                    vector3 = new Vector3(gameObject.transform.position.x - (player2.transform.position.x), 10, gameObject.transform.position.z - (player2.transform.position.z));
                    // Built on heighest instead of player2's y, so the camera ends at (camera x,
                    // heighest + 10, camera z), replacing the height set from player1.
                    this.gameObject.transform.position = new Vector3(player2.transform.position.x, heighest, player2.transform.position.z) + vector3;
                }
                
            }
            else
            {
                player2.transform.position = new Vector3(player2.transform.position.x, player2.transform.position.y - 10, player2.transform.position.z);
                if (soundForPlayer2 == 0)
                {
                    soundForPlayer2 = 1;
                }
                levelManager.GetComponent<GameOver>().player2dead = true;
            }
        }

        // Geräuschanmachen
        if (PlayerPrefs.GetString("Geräusche") == "AN")
        {
            if (soundForPlayer1 == 1)
            {
                // The AudioSource is looked up on this object when the sound plays, not in Start.
                audioPlay = GetComponent<AudioSource>();
                audioPlay.Play();
                soundForPlayer1 = 2;
            }

            if (soundForPlayer2 == 1)
            {
                audioPlay = GetComponent<AudioSource>();
                audioPlay.Play();
                soundForPlayer2 = 2;
            }
        }
    }
}
