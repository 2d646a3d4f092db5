using UnityEngine;

public class backgroundScroll : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Each background tile removes itself after 7 seconds, by which time it has moved 42
		// units.
		Destroy(this.gameObject, 7);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(6f*Time.deltaTime, 0f, 0f);
	}
}
