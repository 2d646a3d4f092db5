using UnityEngine;
using ChartboostSDK;

public class battleQuit : MonoBehaviour {
	// Use this for initialization 
	void Start () {
		guiText.fontSize = Screen.width/38;
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown()
	{
		PlayerPrefs.SetInt ("continue", 1);
		// Quitting advances lineNumber but leaves the battle score unchanged.
		PlayerPrefs.SetInt ("lineNumber", PlayerPrefs.GetInt("lineNumber") + 1);
		Time.timeScale = 1;
		Chartboost.showInterstitial(CBLocation.Default);
		Application.LoadLevel("Chapter 1");
	}
}
