/*
 * Moves an asteroid rightward while it spins, gives it one of three sprites and removes it after a
 * fixed lifetime. The tag picks the kind: "Asteroid" lives 15 s and splits into three small copies
 * when its health runs out, while "AsteroidSm" lives 8 s and also drifts vertically. Touching the
 * player shakes it, damages its shield and then its hull, and destroys the asteroid.
 */
using UnityEngine;

public class Asteroid : MonoBehaviour
{
    public int health = 4;

    private float rand;
    private float smrand;

    public float moveSpeed;
    public Sprite asteroid1;
    public Sprite asteroid2;
    public Sprite asteroid3;

    public Transform exp;
    public int shieldDmg;
    public int hullDmg;

    public Rigidbody2D small;
    public Rigidbody2D smallInstance1;
    public Rigidbody2D smallInstance2;
    public Rigidbody2D smallInstance3;

    void Start()
    {
        if (gameObject.tag == "Asteroid")
        {
            Destroy(gameObject, 15f);
        }
        else
        {
            Destroy(gameObject, 8f);
        }

        moveSpeed = Random.Range(1.5f, 4.5f);
        // This is the integer overload, so rand is a whole number from 50 to 199. It picks the
        // sprite and also sets the spin in degrees per second.
        rand = Random.Range(50, 200);
        smrand = Random.Range(-1f, 2f);

        // 50 to 100 gives asteroid1, 101 to 150 gives asteroid2 and 151 to 199 gives asteroid3; a
        // roll of 150 matches the second test first.
        if (rand >= 50 && rand <= 100)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = asteroid1;
        }
        else if (rand >= 101 && rand <= 150)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = asteroid2;
        }
        else if (rand >= 150 && rand <= 200)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = asteroid3;
        }

    }

    void Update()
    {
        if (gameObject.tag == "AsteroidSm")
        {
            // smrand lies between -1 and 2, so small pieces drift upward more often than downward.
            transform.Translate(0, smrand * moveSpeed * Time.deltaTime, 0, Space.World);
        }
        transform.Translate(moveSpeed * Time.deltaTime, 0, 0, Space.World);
        transform.Rotate(0, 0, rand * Time.deltaTime);
        if (health <= 0)
        {
            Vector3 pos = new Vector3(transform.position.x, transform.position.y);
            if (gameObject.tag == "Asteroid")
            {
                BattleSounds.Instance.MakeAsteroidSound();
                // The three small copies spawn at the same point, with no force or offset applied
                // here.
                smallInstance1 = Instantiate(small, pos, Quaternion.identity) as Rigidbody2D;
                smallInstance2 = Instantiate(small, pos, Quaternion.identity) as Rigidbody2D;
                smallInstance3 = Instantiate(small, pos, Quaternion.identity) as Rigidbody2D;
            }
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.GetComponent<PlayerControl>().shake = .3f;
            if (gameObject.tag == "AsteroidSm")
            {
                BattleSounds.Instance.MakeHitSound();
            }
            else
            {
                BattleSounds.Instance.MakeExplosionSound();
            }
            Instantiate(exp, transform.position, Quaternion.identity);
            shieldDmg = Random.Range(6, 11);
            // Shield damage of 6 to 10 lands only while health is positive. If that drops health
            // to zero or below, the same hit also takes 5 to 8 hull; for example, health 4 minus 8
            // gives -4.
            if (col.gameObject.GetComponent<PlayerControl>().health > 0)
            {
                col.gameObject.GetComponent<PlayerControl>().health -= shieldDmg;
            }
            if (col.gameObject.GetComponent<PlayerControl>().health <= 0)
            {
                hullDmg = Random.Range(5, 9);
                col.gameObject.GetComponent<PlayerControl>().hull -= hullDmg;
            }
            Destroy(gameObject);
        }
    }
}
