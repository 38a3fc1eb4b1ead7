/*
 * Requests an interstitial on wake, shows it after two seconds, requests another, then loads scene
 * "1".
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	public GoogleMobileAdsDemoScript admob;

	void Awake(){
		admob.RequestInterstitial ();
	}

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (2);
		admob.ShowInterstitial ();
		admob.RequestInterstitial ();
		Application.LoadLevel ("1");
	}
	
}
