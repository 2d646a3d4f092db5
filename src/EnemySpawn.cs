/*
 * Spawns the Enemy prefab at one of seven spawn points chosen at random. Each spawn shortens the
 * wait before the next one.
 */
using UnityEngine;

public class EnemySpawn : MonoBehaviour {

    public Transform enemySpawnPoint;
    public Rigidbody2D Enemy;
    public Rigidbody2D enemyInstance;
    public int enemyCount = 100;

    public Transform spawn1;
    public Transform spawn2;
    public Transform spawn3;
    public Transform spawn4;
    public Transform spawn5;
    public Transform spawn6;
    public Transform spawn7;

    private float timeSinceSpawn;
    public float endTime;

	// Use this for initialization
	void Start () 
	{
        // Starting the timer at 3 makes the first spawn come on the first frame when endTime is 3
        // or less.
        timeSinceSpawn = 3;
	}
	
	// Update is called once per frame
	void Update () 
	{
            timeSinceSpawn += Time.deltaTime;
            if (timeSinceSpawn >= endTime)
            {
                spawnUnit();
                timeSinceSpawn = 0;
                // The interval shrinks by 0.1 per spawn until it falls below 1, so it settles just
                // under one second; a start of 2 reaches that floor after about ten spawns.
                if (endTime >= 1)
                {
                    endTime -= .1f;
                }
                Debug.Log("SpawnTimer: " + endTime);
            }

	}

    void spawnUnit()
    {
        // The integer overload returns 0 to 6, which maps to spawn1 through spawn7; the null
        // fallback is reached only by negative values.
        int random = Random.Range(0, 7);

        Vector3 pos = spawnPosition(random).position;

        enemyInstance = Instantiate(Enemy, pos, Quaternion.identity) as Rigidbody2D;
    }

    Transform spawnPosition(int random)
    {
        if (random == 0)
        {
            return spawn1;
        }
        else if (random == 1)
        {
            return spawn2;
        }
        else if (random == 2)
        {
            return spawn3;
        }
        else if (random == 3)
        {
            return spawn4;
        }

        else if (random == 4)
        {
            return spawn5;
        }

        else if (random == 5)
        {
            return spawn6;
        }

        else if (random >= 6)
        {
            return spawn7;
        }

        return null;

    }
}
