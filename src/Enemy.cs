/*
 * Runs the enemy ship: it wanders in alternating up and down legs, fires missiles at random
 * intervals and is clamped to its bounds each frame. Speed and fire rate scale with the integer
 * "difficulty" preference, and the "style" preference picks its sprite. When its hull is gone, the
 * "enemies" preference decides between respawning with fresh stats and ending the battle with a
 * paused game and the win menu.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

    public Sprite ship1;
    public Sprite ship2;
    public Sprite ship3;
    public Sprite ship4;
    public Sprite shipSupport;

    public GameObject winMenu;

    public Rigidbody2D missile;
    public Rigidbody2D missileInstance;

    public int enemyHealth;
    public int enemyHull;
    public float maxX = -4;
    public float minX = -7;
    public float maxY = 3.5f;
    public float minY = -3.5f;

    public Transform player;

    public float moveSpeed = 0.05f;

    public Animator anim;

    private PlayerControl hidingSpot;
    private Rigidbody2D rb;
    private float tChange;

    private float randomX;
    private float randomY;
    private float shootTimer = 0;
    private float moveTimer = 0;
    private bool moveBool;
    private bool enableRandom = false;

	void Start () 
	{
        winMenu.SetActive(false);
        skinChange();
        PlayerPrefs.SetInt("continue", 0);
        // Difficulty 2 gives a speed of 1, which MoveRandom multiplies into its per-second
        // offsets.
        moveSpeed = PlayerPrefs.GetInt("difficulty") * .5f;
	}

	void Update () 
    {
        MoveRandom();
        randomShoot();

        if (enemyHull <= 0)
        {
            BattleSounds.Instance.MakeExplosionSound();
            // A respawn moves the ship to x -9, but the clamp below pulls it back to -7 in the
            // same frame.
            if (PlayerPrefs.GetInt("enemies") > 1)
            {
                transform.position = new Vector3(-9, 0);
                PlayerPrefs.SetInt("enemies", PlayerPrefs.GetInt("enemies") - 1);
                enemyHealth = 80;
                enemyHull = 40;
                skinChange();
            }
            else
            {
                // Destroy takes effect after this frame, so the clamp below still runs.
                Destroy(gameObject);
                Time.timeScale = 0;
                winMenu.SetActive(true);
            }
        }

		Vector3 pos = transform.position;
		// Keeps the ship within its bounds, by default x -7 to -4 and y -3.5 to 3.5.
		pos.x = Mathf.Clamp(transform.position.x, minX, maxX);
		pos.y = Mathf.Clamp(transform.position.y, minY, maxY);
		transform.position = pos;
	}

    void skinChange()
    {
        string skin = PlayerPrefs.GetString("style");
        // Any other style value keeps the current sprite.
        if (skin == "crf")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = ship1;
        }
        else if (skin == "colonist")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = ship2;
        }
        else if (skin == "self")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = ship3;
        }
        else if (skin == "alien")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = ship4;
        }
        else if (skin == "support")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = shipSupport;
        }
    }

    void randomShoot()
    {
        shootTimer += Time.deltaTime;
        // A new threshold is drawn every frame, between 1/d and 3/d seconds; difficulty 2 gives
        // 0.5 to 1.5 s.
        if (shootTimer > Random.Range(1f / PlayerPrefs.GetInt("difficulty"), 3f / (PlayerPrefs.GetInt("difficulty"))))
        {
            Vector3 bulletPosition = new Vector3(transform.position.x + 1.3f, transform.position.y, 0);
            // The missile spawns 1.3 units to the right, turned 180 degrees, and is then pushed
            // right with a force of 700.
            missileInstance = Instantiate(missile, bulletPosition, Quaternion.Euler(0, 0, 180)) as Rigidbody2D; // Instantiate a bullet
            missileInstance.rigidbody2D.AddForce(Vector2.right * 700f);
            shootTimer = 0;
        }
    }

    void MoveRandom()
    {
        moveTimer -= Time.deltaTime;

        if (moveTimer <= 0)
        {
            randomX = Random.Range(-2f, 2f);
            // moveBool flips on each leg, so vertical motion alternates between up (1 to 2) and
            // down (-2 to -1) while x varies freely.
            if (moveBool == true)
                randomY = Random.Range(1f, 2f);
            else
                randomY = Random.Range(-2f, -1f);
            moveTimer = Random.Range(0.5f, 1.3f);
            moveBool = !moveBool;
        }
        // Translate without a space argument moves the ship along its local axes.
        transform.Translate(new Vector3(randomX, randomY) * moveSpeed * Time.deltaTime);
    }
}
