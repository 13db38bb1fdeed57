/*
 * Counts frames after a player touches this object while it is black, plays a sound 20 frames in
 * and, 40 frames in, marks that player dead on GameOver and destroys it. OnCollisionStay starts a
 * counter by setting its step to 1 and Update adds the step every frame. Black is the color
 * SnakeAbyss gives snake body tiles.
 */
using UnityEngine;

public class CollisionAbyss : MonoBehaviour
{
    public GameObject levelManager;
    public AudioSource audioPlay;
    /// <summary>
    /// timer1 and timer2 count frames; their steps stay 0 until a collision and, once 1, are never
    /// reset here.
    /// </summary>
    int timer1 = 0;
    int timerPlus1 = 0;
    int timer2 = 0;
    int timerPlus2 = 0;
    public GameObject player;
    public GameObject player2;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        timer1 = timer1 + timerPlus1;
        timer2 = timer2 + timerPlus2;

        // Equality holds on one frame only, since the counter keeps rising past 40.
        if (timer1 == 40)
        {
            levelManager.GetComponent<GameOver>().player1dead = true;
            Destroy(player);
            print("PLAYER 1 DIED");
        }

        if (timer2 == 40)
        {
            levelManager.GetComponent<GameOver>().player2dead = true;
            Destroy(player2);
            print("PLAYER 2 DIED");
        }

        if (PlayerPrefs.GetString("Geräusche") == "AN")
        {
            if (timer1 == 20)
            {
                audioPlay = GetComponent<AudioSource>();
                audioPlay.Play();
            }

            if (timer2 == 20)
            {
                audioPlay = GetComponent<AudioSource>();
                audioPlay.Play();
            }
        }
    }

    private void OnCollisionStay(Collision collision)
    {
        //Wenn die Abgrund-Platte schwarz ist (also der Timer bereits angefangen hat), dann ...
        if (this.gameObject.GetComponent<Renderer>().material.color == new Color(0, 0, 0))
        {
            // Removes the touching collider before the name check; only objects named exactly
            // "Player" or "Player2" start a countdown.
            Destroy(collision.collider);
            if (collision.gameObject.name == "Player")
            {
                timerPlus1 = 1;
            }
            
            if(collision.gameObject.name == "Player2")
            {
                timerPlus2 = 1;
            }
        }
    }
}
