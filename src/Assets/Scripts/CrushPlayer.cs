/*
 * Kills a player a few frames after it touches a red object named Plane while standing on ground,
 * and reports the death to the GameOver component on levelManager. Collision callbacks set
 * touchGround and start a counter, and Update advances the counter, destroys the player and
 * records who died first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CrushPlayer : MonoBehaviour
{
    public GameObject levelManager;
    public AudioSource audioPlay;
    public bool touchGround = false;
    /// <summary>
    /// Each timerPlus stays 0 until the crush contact and then is 1, so its timer counts Update
    /// calls from that contact.
    /// </summary>
    private int timer1 = 0, timerPlus1 = 0;
    private int timer2 = 0, timerPlus2 = 0;

    // Use this for initialization
    void Start ()
    {
        audioPlay = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        timer1 += timerPlus1;
        timer2 += timerPlus2;

        // Counters grow by exactly 1, so this fires on the fifth Update after timerPlus was set.
        if (timer1 == 5)
        {
            levelManager.GetComponent<GameOver>().player1dead = true;
            print("PLAYER 1 DIED");
            Destroy(this.gameObject);
        }
        if (timer2 == 5)
        {
            levelManager.GetComponent<GameOver>().player2dead = true;
            print("PLAYER 2 DIED");
            Destroy(this.gameObject);
        }

        // Set only while exactly one flag is true, so once both are set the earlier value stays.
        if (levelManager.GetComponent<GameOver>().player1dead == true && levelManager.GetComponent<GameOver>().player2dead == false)
            levelManager.GetComponent<GameOver>().firstDeath = 1;

        if (levelManager.GetComponent<GameOver>().player1dead == false && levelManager.GetComponent<GameOver>().player2dead == true)
            levelManager.GetComponent<GameOver>().firstDeath = 2;
    }

    void OnCollisionStay(Collision collision)
    {
        // touchGround must already be true from a non-red contact, so a red plane met without
        // ground underfoot does not kill.
        if (collision.gameObject.GetComponent<Renderer>().material.color == new Color(1f, 0f, 0f) && touchGround == true && collision.gameObject.name == "Plane")
        {
            if (gameObject.name == "Player")
            {
                timerPlus1 = 1;

                if (PlayerPrefs.GetString("Geräusche") == "AN")
                {
                    if (audioPlay.isPlaying == false)
                        audioPlay.Play();
                }
            }

            if (gameObject.name == "Player2")
            {
                timerPlus2 = 1;

                if (PlayerPrefs.GetString("Geräusche") == "AN")
                {
                    if (audioPlay.isPlaying == false)
                        audioPlay.Play();
                }
            }

            // Without the collider no further collision callbacks arrive, while the started
            // counter keeps running.
            Destroy(this.gameObject.GetComponent<Collider>());
        }

        if(collision.gameObject.GetComponent<Renderer>().material.color != new Color(1f, 0f, 0f))
        {
            if (collision.gameObject.name == "Plane" || collision.gameObject.name == "Platte")
                touchGround = true;
        }
    }

    void OnCollisionExit(Collision collision)
    {
        touchGround = false;
    }
}
