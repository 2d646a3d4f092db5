using UnityEngine;

public class enemyCount : MonoBehaviour {

	// Use this for initialization 
	void Start () {
		guiText.fontSize = Screen.width/50;
	}
	
	// Update is called once per frame
	void Update () {
		// Reads the saved count each frame, so it shows 0 when the key is missing.
		guiText.text = PlayerPrefs.GetInt("enemies").ToString();
	}
}
