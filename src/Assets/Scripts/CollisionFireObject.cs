/*
 * Destroys whatever collides with this object. If the destroyed object was Player or Player2, it
 * sets that player's dead flag on levelManager's GameOver and plays this object's AudioSource when
 * Geräusche is AN.
 */
using UnityEngine;

public class CollisionFireObject : MonoBehaviour {

    public GameObject levelManager;
    public AudioSource audioPlay;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        // Unity defers Destroy to the end of the frame, so collision.gameObject.name can still be
        // read below.
        Destroy(collision.gameObject);


        if (collision.gameObject.name == "Player")
        {
            levelManager.GetComponent<GameOver>().player1dead = true;
            print("PLAYER 1 DIED");

            if (PlayerPrefs.GetString("Geräusche") == "AN")
            {
                audioPlay = GetComponent<AudioSource>();
                audioPlay.Play();
            }
        }

        if (collision.gameObject.name == "Player2")
        {
            levelManager.GetComponent<GameOver>().player2dead = true;
            print("PLAYER 2 DIED");

            if (PlayerPrefs.GetString("Geräusche") == "AN")
            {
                audioPlay = GetComponent<AudioSource>();
                audioPlay.Play();
            }
        }
    }
}
