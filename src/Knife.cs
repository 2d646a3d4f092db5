/*
 * Handles a short-lived projectile that is removed after 0.9 s unless a hit destroys it sooner.
 * Against the enemy or the player it lowers the shield and then applies hullDmg to the hull.
 * Against an asteroid of either size it takes one health point, and a wall hit only plays a sound.
 */
using UnityEngine;

public class Knife: MonoBehaviour
{
	public int shieldDmg;
	public int hullDmg;
    
	BoxCollider2D boxCollider;

    public Transform exp;

	void Start()
    {
		Destroy(gameObject, 0.9f);
    }

	void Update()
	{
		
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Enemy")
        {
            shieldDmg = Random.Range(3, 5);
            // Hull damage of 2 to 3 is rolled only when the shield was already at zero or below
            // before this hit; otherwise hullDmg keeps whatever value it held.
            if (col.gameObject.GetComponent<Enemy>().enemyHealth <= 0)
            {
                hullDmg = Random.Range(2, 4);
            }
            if (col.gameObject.GetComponent<Enemy>().enemyHealth > 0)
            {
                col.gameObject.GetComponent<Enemy>().enemyHealth -= shieldDmg;
            }
            BattleSounds.Instance.MakeHitSound();
            Instantiate(exp, transform.position, Quaternion.identity);
            col.gameObject.GetComponent<Enemy>().enemyHull -= hullDmg;
            Destroy(gameObject);
        }
        else if (col.gameObject.tag == "Wall")
        {
            // The knife is not destroyed here and still expires on its 0.9 s timer.
            SoundEffectsHelper.Instance.MakeTingSound();
        }
        else if (col.gameObject.tag == "Player")
        {
            col.gameObject.GetComponent<PlayerControl>().shake = .3f;
            shieldDmg = Random.Range(5, 7);
            if (col.gameObject.GetComponent<PlayerControl>().health > 0)
            {
                col.gameObject.GetComponent<PlayerControl>().health -= shieldDmg;
            }
            // Here the check comes after the shield damage, so a hit that drops health to zero
            // also rolls hull damage of 3 to 4.
            if (col.gameObject.GetComponent<PlayerControl>().health <= 0)
            {
                hullDmg = Random.Range(3, 5);
            }
            BattleSounds.Instance.MakeHitSound();
            Instantiate(exp, transform.position, Quaternion.identity);
            col.gameObject.GetComponent<PlayerControl>().hull -= hullDmg;
            Destroy(gameObject);
        }
        else if (col.gameObject.tag == "Knife")
        {
            // Two knives that meet each leave an explosion, and each is destroyed by its own
            // handler.
            Instantiate(exp, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        else if (col.gameObject.tag == "Asteroid")
        {
            Instantiate(exp, transform.position, Quaternion.identity);
            col.gameObject.GetComponent<Asteroid>().health--;
            Destroy(gameObject);
        }
        else if (col.gameObject.tag == "AsteroidSm")
        {
            Instantiate(exp, transform.position, Quaternion.identity);
            col.gameObject.GetComponent<Asteroid>().health--;
            Destroy(gameObject);
        }
    }

}
