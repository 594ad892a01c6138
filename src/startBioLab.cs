/*
 * Startup script: keeps the screen awake, plays the logo movie full screen, then loads the
 * MainMenu scene after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class startBioLab : MonoBehaviour {


	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StartCoroutine (PlayIntro ());
	}


	IEnumerator PlayIntro() {
		Handheld.PlayFullScreenMovie("logovid.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("MainMenu");
	}

}
