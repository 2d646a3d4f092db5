/*
 * On click, records a continued battle, adds one to the saved battleScore and lineNumber (a
 * missing lineNumber reads as 0), shows an interstitial ad and loads Chapter 1.
 */
using UnityEngine;
using ChartboostSDK;

public class battleCont : MonoBehaviour {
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
		if(PlayerPrefs.HasKey("battleScore"))
		{
			PlayerPrefs.SetInt("battleScore", PlayerPrefs.GetInt("battleScore") + 1);
		}
		else
		{
			PlayerPrefs.SetInt("battleScore", 1);
		}
		PlayerPrefs.SetInt ("lineNumber", PlayerPrefs.GetInt("lineNumber") + 1);
		// Undoes any freeze; the time scale persists across scene loads.
		Time.timeScale = 1;
		Chartboost.showInterstitial(CBLocation.Default);
		Application.LoadLevel("Chapter 1");
	}
}
