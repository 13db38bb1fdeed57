/*
 * Moves the camera each frame to follow player1 along x, or in multiplayer the midpoint of the
 * living players, and detects players who have fallen below the map. A player at y <= -10 is
 * pushed a further 10 down every frame, gets the matching dead flag set on levelManager's GameOver
 * component, and arms a one-shot sound. When one player is dead and the other stands between -10
 * and 0.36, the camera is lifted to 10 above the survivor. The sound states are handled at the end
 * of Update, so a death armed earlier in the frame can play in that same frame.
 */
using UnityEngine;

public class CameraFollowPlayerLvl3 : MonoBehaviour
{
    /// <summary>
    /// Scratch offset, overwritten before every use.
    /// </summary>
    private Vector3 vector3;
    public GameObject player1;
    public GameObject player2;
    public GameObject levelManager;
    public AudioSource audioPlay;

    /// <summary>
    /// Camera x in multiplayer; with both players dead it is no longer updated and keeps its last
    /// value.
    /// </summary>
    public float middle;

    // 0 -> AUS, 1 -> An (aber noch nicht gespielt), 2 -> An (schon gespielt)
    int soundForPlayer1 = 0;
    int soundForPlayer2 = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any AudioSource assigned in the inspector with the one on this object.
        audioPlay = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (player1 != null)
        {
            // The offset has zero x and the camera's own y and z differences, so only the camera's
            // x moves onto player1's; e.g. camera (3, 8, -5) and player (1, 0.5, 0) give offset
            // (0, 7.5, -5) and position (1, 8, -5).
            vector3 = new Vector3(0, gameObject.transform.position.y - (player1.transform.position.y), gameObject.transform.position.z - (player1.transform.position.z));
            this.gameObject.transform.position = player1.transform.position + vector3;

            // Once a player's collider has been destroyed, as CollisionAbyss does, this block is
            // skipped.
            if (player1.GetComponent<Collider>() != null)
            {
                //0.36f ist die negativste Position, an der sich der Spieler befinden kann, bevor er in den Abgrund faellt
                if (player1.transform.position.y < 0.36f && player1.transform.position.y > -10)
                {
                    //sorgt dafuer, dass der Spieler an der selben X-Achse ist wie der verbliebende Player,
                    //wenn der respawnen will
                    if (levelManager.GetComponent<GameOver>().player2dead)
                    {
                        // x was set to player1's just above, so the x difference is zero and the
                        // camera ends at player1's x, 10 above player1's y, with its own z kept.
                        vector3 = new Vector3(gameObject.transform.position.x - (player1.transform.position.x), 10, gameObject.transform.position.z - (player1.transform.position.z));
                        this.gameObject.transform.position = player1.transform.position + vector3;
                    }
                }
                else if (player1.transform.position.y <= -10)
                { //10 unter der Karte wird der Spieler in den Abgrund fallen
                    // Repeats every frame while the player stays at or below -10, so the player
                    // keeps sinking.
                    player1.transform.position = new Vector3(player1.transform.position.x, player1.transform.position.y - 10, player1.transform.position.z);

                    // Only state 0 is armed, so a sound already played (2) is not repeated.
                    if(soundForPlayer1 == 0)
                    {
                        soundForPlayer1 = 1;
                    }

                    levelManager.GetComponent<GameOver>().player1dead = true;
                    print("PLAYER 1 DIED");
                }
            }
        }

        if (PlayerPrefs.GetString("Multiplayer") == "AN")
        {
            //dafuer sorgen, dass die middle nur zwischen denen ist, die noch leben
            if(!levelManager.GetComponent<GameOver>().player1dead && !levelManager.GetComponent<GameOver>().player2dead)
            {
                // Both alive: average x, e.g. 2 and 6 give 4.
                middle = (player1.transform.position.x + player2.transform.position.x) / 2;
            }
            else if(!levelManager.GetComponent<GameOver>().player2dead)
            {
                middle = player2.transform.position.x;
            }

            if (player2 != null)
            {
                if (!levelManager.GetComponent<GameOver>().player2dead)
                {
                    vector3 = new Vector3(0, gameObject.transform.position.y - (player2.transform.position.y), gameObject.transform.position.z - (player2.transform.position.z));
                    // Same zero-x offset as for player1, giving (middle, camera y, camera z); this
                    // overrides the x set from player1 earlier in the frame.
                    this.gameObject.transform.position = new Vector3(middle, player2.transform.position.y, player2.transform.position.z) + vector3;
                }
                

                if (player2.GetComponent<Collider>() != null)
                {
                    if (player2.transform.position.y < 0.36f && player2.transform.position.y > -10)
                    {
                        if (levelManager.GetComponent<GameOver>().player1dead)
                        {
                            vector3 = new Vector3(gameObject.transform.position.x - (player2.transform.position.x), 10, gameObject.transform.position.z - (player2.transform.position.z));
                            this.gameObject.transform.position = player2.transform.position + vector3;
                        }
                    }
                    else if (player2.transform.position.y <= -10)
                    {
                        player2.transform.position = new Vector3(player2.transform.position.x, player2.transform.position.y - 10, player2.transform.position.z);

                        if (soundForPlayer2 == 0)
                        {
                            soundForPlayer2 = 1;
                        }

                        levelManager.GetComponent<GameOver>().player2dead = true;
                        print("PLAYER 2 DIED");
                    }
                }
            }
        }


        // Geräuschanmachen
        if (PlayerPrefs.GetString("Geräusche") == "AN")
        {
            // A state stays at 1 while sounds are off, so it plays once they are switched on; both
            // players share one AudioSource, so two deaths in one frame restart the clip.
            if (soundForPlayer1 == 1)
            {
                audioPlay.Play();
                soundForPlayer1 = 2;
            }

            if (soundForPlayer2 == 1)
            {
                audioPlay.Play();
                soundForPlayer2 = 2;
            }
        }
    }
}
