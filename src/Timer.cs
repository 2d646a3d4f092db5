using UnityEngine;

public class Timer : MonoBehaviour {
	public GUIText timer;
	public float seconds;
	public float secondsInt;

	// Use this for initialization
	void Start () {
		timer.text = "Time: ";
		timer.fontSize = Screen.width/40;
	}
	
	// Update is called once per frame
	void Update () {
		seconds += Time.deltaTime;
		// Rounds to the nearest second, so 2.5 seconds or more shows as 3.
		timer.text = "Time: " + Mathf.RoundToInt(seconds);
		secondsInt = Mathf.RoundToInt(seconds);
	}
}
