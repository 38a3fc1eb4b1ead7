using UnityEngine;
using UnityEngine.UI;

public class MyCanvasScaler : MonoBehaviour {

	CanvasScaler canScaler;

	// Use this for initialization
	void Start () {
		canScaler = gameObject.GetComponent<CanvasScaler> ();
		// The scale starts from zero, so the UI grows into place.
		canScaler.referenceResolution = new Vector2 (0, 0);
	}
	
	// Update is called once per frame
	void Update () {

		if (canScaler.referenceResolution.x <= 800) {
			// Each frame covers 10% of the remaining gap to 800x480: x goes 0, 80, 152.
			canScaler.referenceResolution = new Vector2(Mathf.Lerp(canScaler.referenceResolution.x, 800f, 0.1f), Mathf.Lerp(canScaler.referenceResolution.y, 480f, 0.1f));
		}
	
	}
}
