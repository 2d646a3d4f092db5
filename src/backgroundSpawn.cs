using UnityEngine;

public class backgroundSpawn : MonoBehaviour {
	public Transform bg;
	public Transform bgSpawn;

	// Use this for initialization
	void Start () {
		// A new tile every 3.1 seconds at 6 units per second places tiles 18.6 units apart.
		InvokeRepeating("repeat", 0f, 3.1f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	void repeat()
	{
		Instantiate(bg, transform.position, Quaternion.identity);
	}
}
