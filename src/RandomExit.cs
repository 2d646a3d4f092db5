/*
 * At start, moves this object to one of four exit positions picked at random.
 */
using UnityEngine;

public class RandomExit : MonoBehaviour {
	private int randomNumber;
	public Transform exit1;
	public Transform exit2;
	public Transform exit3;
	public Transform exit4;

	// Use this for initialization
	void Start () {
		// The integer overload excludes the maximum, giving 0 to 3.
		randomNumber = Random.Range(0, 4);
		transform.position = assignExit(randomNumber);
	}
	
	// Update is called once per frame
	void Update () {
	}
	Vector3 assignExit(int random)
	{
		if(random == 0)
		{
			return exit1.position;
		}
		if(random == 1)
		{
			return exit2.position;
		}
		if(random == 2)
		{
			return exit3.position;
		}
		if(random == 3)
		{
			return exit4.position;
		}
		// Other values leave it in place.
		return transform.position;
	}
}
