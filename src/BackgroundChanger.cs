/*
 * Randomly gives both background renderers the same sprite, choosing in Awake and applying it in
 * Start.
 */
using UnityEngine;

public class BackgroundChanger : MonoBehaviour {

	public int BackgroundID;
	public Sprite Green;
	public Sprite Yellow;

	public SpriteRenderer Renderer1;
	public SpriteRenderer Renderer2;

	void Awake () {
	
		// Integer Range excludes 5, so IDs are 1 to 4.
		BackgroundID = Random.Range (1,5);

	}

	void Start () {
	
		if (BackgroundID == 1 || BackgroundID == 2) {

			Renderer1.sprite = Green;
			Renderer2.sprite = Green;
		}
		if (BackgroundID ==3 || BackgroundID ==4) {
			Renderer1.sprite = Yellow;
			Renderer2.sprite = Yellow;

		}
	}
}
