/*
 * Drives the player tank: it moves along local y at a ForwardSpeed that drops 0.01 per second,
 * turns with horizontal input, fires on space with a five-second cooldown, regenerates health to
 * 320 and loses it on tagged contacts; Awake freezes time.
 */
using UnityEngine;

public class TankController : MonoBehaviour {
	
	public float TurnSpeed;
	public float ForwardSpeed;
	public float Health;

	public GameObject Bullet;

	public Transform Muzzle;

	public SpriteRenderer ReadyToFire;

	public float FireTime;


	public GameObject Over;

	void Awake () {
		Time.timeScale = 0;
	}

	// Use this for initialization
	void Start () {
	
		Health = 320;
		FireTime = -1;
	}
	
	// Update is called once per frame
	void Update () {
	// Turning scales with speed: ForwardSpeed -4 gives TurnSpeed 22.
	TurnSpeed = ForwardSpeed * -5.5f;
	
	if (Health < 1) {
			Over.SetActive(true);
				}
	ForwardSpeed -= 0.01f * Time.deltaTime;
		
		FireTime -= 1 * Time.deltaTime;

	gameObject.transform.Translate (new Vector3 (0,ForwardSpeed,0)*Time.deltaTime);

		if (Input.GetAxis ("Horizontal") < 0) {
			gameObject.transform.Rotate (new Vector3 (0, 0, TurnSpeed)*Time.deltaTime);
				}
		if (Input.GetAxis ("Horizontal") > 0) {
			gameObject.transform.Rotate (new Vector3 (0, 0, -TurnSpeed)*Time.deltaTime);
		}

		// Past 45 degrees either side, the tank moves 100 units along local z.
		if (Mathf.DeltaAngle (0, gameObject.transform.eulerAngles.z) < -45) {
			
						gameObject.transform.Translate (new Vector3 (0, 0, 100));
				}
	
		if (Mathf.DeltaAngle (0, gameObject.transform.eulerAngles.z) > 45) {

			gameObject.transform.Translate (new Vector3 (0, 0, -100));
		}
		if (Health < 320) {
			Health += 6*Time.deltaTime;
		}
		// Anything above 319 snaps to 320, so regeneration at 6 per second cannot overshoot the
		// bar's width.
		if (Health > 319) {
			Health = 320;
				}

		if (Input.GetKeyDown ("space") && FireTime < 0) {

			Instantiate(Bullet, Muzzle.position, gameObject.transform.rotation);
			FireTime = 5;
			ReadyToFire.color = Color.red;
				}

		if (FireTime < 0) {
			 ReadyToFire.color = Color.green;
				}
		// Colours by remaining cooldown: red after firing, grey from 4 to 2, white from 2 to 0,
		// green once below 0.
		if (FireTime < 2 && FireTime > 0) {
			ReadyToFire.color = Color.white;
				}
		if (FireTime < 4 && FireTime > 2) {
			ReadyToFire.color = Color.grey;
				}
	}
	

	void OnTriggerEnter2D (Collider2D other){

		if (other.gameObject.tag == "wall") {
			Health -= 50;
				}
		if (other.gameObject.tag == "sign") {
			Health -=25;
				}
		if (other.gameObject.tag=="box")
		{
			Health-=40;
		}
		if (other.gameObject.tag=="tank")
		{
			Health-=150;
		}
	}
}
