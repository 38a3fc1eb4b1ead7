/*
 * Waits 0.2 seconds after start, then loads the MainMenu scene.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel ("MainMenu");
	}

}
