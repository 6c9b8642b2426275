using UnityEngine;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("Next",3.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Next()
	{
		// Loads the next scene in build order after 3 seconds, so the splash scene must not be the
		// last one.
		Application.LoadLevel(Application.loadedLevel+1);
	}
}
