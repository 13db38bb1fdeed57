using UnityEngine;

public class Multiplayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Only "AUS" hides this object; any other value keeps it active.
		if (PlayerPrefs.GetString("Multiplayer") == "AUS")
			gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
