/*
 * Counts Fire1 releases and Enter presses in saved preferences, showing an interstitial ad when
 * the count passes adLimit.
 */
using UnityEngine;
using ChartboostSDK;

public class cbAdObject : MonoBehaviour {

	public int adLimit = 100;

	// Use this for initialization
	void Start () {
		if (!PlayerPrefs.HasKey("adCount"))
		{
			PlayerPrefs.SetInt("adCount", 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonUp("Fire1") || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			PlayerPrefs.SetInt("adCount", PlayerPrefs.GetInt("adCount") + 1);
			if(PlayerPrefs.GetInt("adCount") > adLimit)
			{
				    Chartboost.showInterstitial(CBLocation.Default);
				// Reset to 0 instead of the initial 1, so later cycles take one more press.
				PlayerPrefs.SetInt("adCount", 0);
			}
		}
	}
}
