/*
 * Every four seconds, may spawn one obstacle at its own position, chosen by a random number
 * rerolled each frame.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour {
	
	public GameObject Box;
	public GameObject Sign;
	public GameObject Wall;
	public GameObject Tank;

	
	public int RandomSpawn;
	// Use this for initialization
	void Start () {
	
		StartCoroutine (WaitForSpawn ());
	}
	
	// Update is called once per frame
	void Update () {
	
		// Range(1,10) with ints gives 1 to 9; values 2 to 5 map to tank, wall, sign and box, so
		// each spawn check has a 4 in 9 chance.
		RandomSpawn = Random.Range (1, 10);
	}

	IEnumerator WaitForSpawn () {

		yield return new WaitForSeconds (4);
		if (RandomSpawn == 5) {
						Instantiate (Box, gameObject.transform.position, gameObject.transform.rotation);
				}
		if (RandomSpawn == 3) {

			Instantiate(Wall, gameObject.transform.position, gameObject.transform.rotation);
					}
		if (RandomSpawn == 4) {
			Instantiate(Sign, gameObject.transform.position, gameObject.transform.rotation);
				}
		if (RandomSpawn == 2) {
			Instantiate(Tank, gameObject.transform.position, gameObject.transform.rotation);
				}

		StartCoroutine (WaitForSpawn ());
	}
}
