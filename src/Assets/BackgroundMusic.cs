using UnityEngine;

public class BackgroundMusic : MonoBehaviour {

	AudioSource audioPlay;

	// Use this for initialization
	void Start () {
		audioPlay = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Rereads "Music" every frame, so a settings change applies immediately.
		if (PlayerPrefs.GetString("Music") == "AN" && !audioPlay.isPlaying) {
			audioPlay.Play();
		}
		if (PlayerPrefs.GetString("Music") == "AUS") {
			audioPlay.Stop();
		}
	}
}
