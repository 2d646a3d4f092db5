using UnityEngine;
using ChartboostSDK;

public class battleRetry : MonoBehaviour {
	// Use this for initialization 
	void Start () {
		guiText.fontSize = Screen.width/38;
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown()
	{
		// Retry reloads the current level with no saved progress changed.
		Time.timeScale = 1;
		Chartboost.showInterstitial(CBLocation.Default);
		Application.LoadLevel(Application.loadedLevel);
	}
}
