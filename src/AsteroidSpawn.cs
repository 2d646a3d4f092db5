/*
 * Spawns one asteroid at x -10, at a random height from -4.5 to 4, on a repeating timer.
 */
using UnityEngine;

public class AsteroidSpawn : MonoBehaviour
{

    public Rigidbody2D asteroid;
    public Rigidbody2D asteroidInstance;
    Vector3 asteroidPosition;

    // Use this for initialization
    void Start()
    {
        // The period is 2 s divided by the stored integer difficulty, and the first spawn is
        // immediate; difficulty 2 gives one asteroid per second.
        InvokeRepeating("Initiate", 0f, 2f / PlayerPrefs.GetInt("difficulty"));
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Initiate()
    {
        asteroidPosition = new Vector3(-10f, Random.Range(-4.5f, 4f));
        asteroidInstance = Instantiate(asteroid, asteroidPosition, Quaternion.identity) as Rigidbody2D;
    }
}
