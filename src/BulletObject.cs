/*
 * Moves a bullet along its local y axis at Speed units per second.
 */
using UnityEngine;

public class BulletObject : MonoBehaviour {


	public float Speed;
	public HealthBar HealthBar;
	void Start () {
	
		Speed = 10;
	}
	
	// Update is called once per frame
	void Update () {
	
		gameObject.transform.Translate (new Vector3 (0, -Speed, 0) * Time.deltaTime);
	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.gameObject.tag == "Player") {

			// ForwardSpeed -4 gives Speed 10: 2.5 times the tank's speed, same direction.
			Speed = other.gameObject.GetComponent<TankController>().ForwardSpeed * -2.5f;
						}
	}
}
