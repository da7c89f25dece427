using UnityEngine;
using System.Collections;

public class ObjectDestroyer : MonoBehaviour {

	public float DestroyTime;
	// Use this for initialization
	void Start () {
	
		// Removes this object DestroyTime seconds after it starts.
		StartCoroutine (WaitForDestroy ()); 
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator WaitForDestroy () {
		
		yield return new WaitForSeconds (DestroyTime);
		Destroy (gameObject);
	}
}
