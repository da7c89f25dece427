/*
 * Extends the background downward as the player moves: entering spawns a clone 24 units below, and
 * leaving destroys this tile after two seconds.
 */
using UnityEngine;
using System.Collections;

public class BackgroundRespawner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other){

		if (other.gameObject.tag == "Player") {
			// The clone keeps this script, so it repeats the chain.
			Instantiate(gameObject, new Vector3(0,gameObject.transform.position.y-24,0),Quaternion.identity);
							}

	}

	void OnTriggerExit2D (Collider2D other){
	if (other.gameObject.tag == "Player") {
				StartCoroutine (WaitForDestroy ());
						}
	}

	IEnumerator WaitForDestroy () {

		yield return new WaitForSeconds (2);
		Destroy (gameObject);
	}
}
