/*
 * Touch fire button that shares TankController's cooldown; any mouse press hides its sprite.
 */
using UnityEngine;

public class FireButton : MonoBehaviour {

	public TankController TankController;

	public GameObject Controller;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButtonDown(0)) {
						if (gameObject.GetComponent<SpriteRenderer> ().enabled == true) {
								gameObject.GetComponent<SpriteRenderer> ().enabled = false;
						}
				}
	}

	void OnMouseDown () {

		if (TankController.FireTime < 0) {
			Instantiate(TankController.Bullet, TankController.Muzzle.position, TankController.gameObject.transform.rotation);
			// Same five-second cooldown as the space key; TankController counts it down and
			// recolours ReadyToFire from red.
			TankController.FireTime = 5;
			TankController.ReadyToFire.color = Color.red;
			}

	}
}
