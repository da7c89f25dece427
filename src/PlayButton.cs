/*
 * Unpauses the time frozen by TankController.Awake, removes Dev and enables the controllers.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {

	public GameObject Dev;

	public GameObject Controllers;

	void OnMouseDown () {

		Destroy (Dev);
		Time.timeScale = 1;
		Controllers.SetActive(true);
	}
}
