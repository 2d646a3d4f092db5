using UnityEngine;

public class PlayerInteraction : MonoBehaviour {

	public Transform spawnPoint;
	private DeathCount deathCount;

	// Use this for initialization
	void Start () {
		deathCount = GameObject.Find("Death").GetComponent<DeathCount>();
	}
		
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Enemy")
		{
			// Each contact with an Enemy-tagged object counts one death and returns the player to
			// the spawn point.
			deathCount.deathCount += 1;
			transform.position = spawnPoint.position;
		}
		else if(coll.gameObject.tag == "Exit")
		{
			// Reaching the exit shows the victory screen on it.
			coll.gameObject.AddComponent<GameWinScript>();
		}
	}
}
