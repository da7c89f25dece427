using UnityEngine;

public class CamController : MonoBehaviour {
	public Transform TankY;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Follows the tank vertically only, five units below it, at z -10.
		gameObject.transform.position = new Vector3 (0, TankY.transform.position.y-5, -10);
	}
}
