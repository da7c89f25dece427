/*
 * On player or bullet contact, shows the dead sprite and retags the object as ObjTag.
 */
using UnityEngine;

public class ObjectKiller : MonoBehaviour {

	public Sprite DeadTexture;
	public string ObjTag;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Player") {
			gameObject.GetComponent<SpriteRenderer>().sprite = DeadTexture;
			// Later TankController damage then depends on ObjTag.
			gameObject.tag = ObjTag;
			}
		if (other.gameObject.tag == "bullet") {
			gameObject.GetComponent<SpriteRenderer>().sprite = DeadTexture;
			gameObject.tag = ObjTag;
				
						}
	}

}
