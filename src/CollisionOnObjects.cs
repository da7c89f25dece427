/*
 * Handles hits on an obstacle: player or bullet contact spawns Blow and plays the destroy
 * animation, and bullet hits also score 100.
 */
using UnityEngine;

public class CollisionOnObjects : MonoBehaviour {

	public ScoreManager ScoreManager;

	public GameObject Blow;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other) {

		if (other.gameObject.tag == "Player") {
			Instantiate(Blow, gameObject.transform.position, Quaternion.identity);
			gameObject.GetComponent<Animator>().Play("enemy_destroy");
		}
		if (other.gameObject.tag == "bullet") {
			Instantiate(Blow, gameObject.transform.position, Quaternion.identity);
			gameObject.GetComponent<Animator>().Play("enemy_destroy");
			// After untagging, TankController's trigger finds none of its damage tags here.
			gameObject.tag = "Untagged";
			ScoreManager.Score+=100;
		}
	}
}
