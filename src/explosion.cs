using UnityEngine;

public class explosion : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The explosion object removes itself after half a second.
		Destroy(this.gameObject, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
