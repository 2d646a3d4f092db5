/*
 * Moves, fires and ends the game for the player each frame: Update runs the camera shake, then,
 * when hull is at or below zero, plays an explosion, shows gameOver, freezes time and destroys the
 * player, then reads the on-screen joystick. shake and shootTimer carry over between frames, and
 * shootTimer is the fire cooldown for both touch and keyboard firing. Start needs a scene object
 * named Joystick.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
	public float Speed = 5f;
	private DeathCount deathCount;
	public float shootSpeed = 0.15f;
	public float shakeAmount = 0.1f;
	public float decreaseFactor = 1.0f;
	public GameObject gameOver;
	public Rigidbody2D knife;
	public Rigidbody2D knifeInstance;
	private GUITexture joystick;
	private Joystick joystickPos;
	public int disableFire;
	private bool facingLeft;
	private bool facingUp;
	private bool facingSide;
	public Animator anim;
	private float xInput, yInput;
	private Vector3 pos;
	private Vector3 touchPosition;
	private int stopFire;
	private float joyx, joyy;
	public int health;
	public int hull;
	private float shootTimer;
	private bool stopShake;
	public float shake;
	public GameObject cams;
	public Camera camSize;

	// Use this for initialization
	void Start () {
		camSize = cams.GetComponent<Camera>();
		joystick = GameObject.Find("Joystick").GetComponent<GUITexture>();
		joystickPos = GameObject.Find("Joystick").GetComponent<Joystick>();
		gameOver.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		cameraShake();
		if(hull <= 0)
		{
			BattleSounds.Instance.MakeExplosionSound();
			gameOver.SetActive(true);
			Time.timeScale = 0;
			// Destroy is deferred to the end of the frame, so the calls below still run once.
			Destroy(this.gameObject);
		}
		SetAnimationValue();
		GetMobileControl();
	}
	void cameraShake()
	{
		// Offsets x and y by the same random value up to shakeAmount; shake 0.5 with
		// decreaseFactor 1 lasts about half a second.
		if (shake > 0)
		{
			camSize.orthographicSize = 5;
			float x = Random.value * shakeAmount;
			cams.transform.position = new Vector3(x, x, -10);
			shake -= Time.deltaTime * decreaseFactor;
			stopShake = true;
		}
		else if (shake <= 0 && stopShake)
		{
			// stopShake makes this reset run once, returning the camera to the origin.
			shake = 0f;
			camSize.orthographicSize = 5;
			cams.transform.position = new Vector3(0,0,-10);
			stopShake = false;
		}
	}
	void SetAnimationValue()
	{
		var updown = Input.GetAxis("Vertical");
		var rightleft = Mathf.Abs(Input.GetAxis("Horizontal"));
	}
	void GetKeyboardControl()
	{
		transform.Translate(Vector3.left*Input.GetAxis("Horizontal")*Speed*Time.deltaTime);
		transform.Translate(Vector3.down*Input.GetAxis("Vertical")*Speed*Time.deltaTime);
		transform.Rotate(new Vector3(Input.GetAxis("Vertical")*Speed*Time.deltaTime, 0.0f, 0.0f));
		if(disableFire == 0)
		{
			if(Input.GetButton("Fire1"))
		    {
				shootTimer -= Time.deltaTime;
				if (shootTimer <=0)
				{
 			       firePistol();
				   shootTimer = shootSpeed;
				}
		    }
		}
	}
	void FlipChar()
	{
		// Joystick input counts past ±0.16 horizontally or ±0.08 vertically; the horizontal
		// branches zero joyy, so the joystick's vertical checks below then fail.
		if(Input.GetAxis("Horizontal") < 0 || xInput < 0 || joyx < -0.16)
		{
			if(facingLeft == false)
			{
			    Vector3 theScale = transform.localScale;
			    theScale.x = -1;
			    transform.localScale = theScale;
			}
			facingLeft = true;
			facingSide = true;
			facingUp = false;
			joyy = 0;
		}
		if(Input.GetAxis("Horizontal") > 0 || xInput > 0 || joyx > 0.16)
		{
			if(facingLeft == true)
			{
			    Vector3 theScale = transform.localScale;
			    theScale.x = 1;
			    transform.localScale = theScale;
			}
			facingLeft = false;
			facingSide = true;
			facingUp = false;
			joyy = 0;
		}
		if(Input.GetAxis("Vertical") > 0 || yInput > 0 || joyy > 0.08)
		{
			facingUp = true;
			facingSide = false;
			joyx = 0;
		}
		if(Input.GetAxis("Vertical") < 0 || yInput < 0 || joyy < -0.08)
		{
			facingUp = false;
			facingSide = false;
			joyx = 0;
		}
	}
	void GetMobileControl()
	{
		// E.g. pixelInset.x -100 and joystickPos 0 give joyx 0.5, moving right at 0.5·5·4/1.1 ≈
		// 9.1 units per second.
		joyx = (-joystick.GetComponent<GUITexture>().pixelInset.x + joystickPos.joystickPos)/200;
		joyy = (joystick.GetComponent<GUITexture>().pixelInset.y - joystickPos.joystickPos/13f)/200;
		transform.Translate(Vector3.right*joyx*Speed*4*Time.deltaTime/1.1f);
		transform.Translate(-Vector3.up*joyy*Speed*4*Time.deltaTime/1.1f);
		// Any touch fires, without checking disableFire; since shootTimer starts at 0, the first
		// shot is immediate.
		if(Input.touches.Length > 0)
		{
			shootTimer -= Time.deltaTime;
			if (shootTimer <=0)
			{
			   firePistol();
			   shootTimer = shootSpeed;
			}
		}
	}
	void firePistol()
	{
		BattleSounds.Instance.MakeBlastSound();
		// One unit left of the player at z 0; the knife is then pushed left.
		Vector3 shootPosition = new Vector3(transform.position.x - 1f, transform.position.y);
		knifeInstance = Instantiate(knife, shootPosition, Quaternion.identity) as Rigidbody2D;
			knifeInstance.rigidbody2D.AddForce(Vector2.right * -700);
	}
}
