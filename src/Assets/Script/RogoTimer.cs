/*
 * Counts frames: fade in at frame 1, fade out at 200, load title at 240.
 */
using UnityEngine;

public class RogoTimer : MonoBehaviour {

	private int rogocnt;

	void Start () {
		rogocnt = 0;
	}

	void Update () {
		// Exact equality checks make each step fire once.
		rogocnt++;
		if( rogocnt == 1 ){
			FadeChange.isFadeIn = true;
		}else if( rogocnt == (30*6+20) ){
			FadeChange.isFadeOut = true;
		}else if( rogocnt == (30*8) ){
			Application.LoadLevel("title");
		}
	}
}
