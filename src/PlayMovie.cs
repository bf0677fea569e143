/*
 * Plays a logo movie full screen, cancellable on input, then after a one-second wait loads the
 * level named 1.
 */
using UnityEngine;
using System.Collections;

public class PlayMovie : MonoBehaviour {


	IEnumerator CoroutineMoviePlay() {        
		Handheld.PlayFullScreenMovie("Gs_logo_iPad.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("1");
		
	}
	


	void Start () {
		StartCoroutine(CoroutineMoviePlay());
	}
	

	void Update () {
	}
}
