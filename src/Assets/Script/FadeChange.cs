/*
 * Fades a black Image by 1/30 alpha a frame. A set flag clears itself once alpha reaches 0 or 1,
 * so a full fade takes 30 frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeChange : MonoBehaviour {

	public static bool isFadeIn,isFadeOut;

	private float alpha;
	private Image fadeIM;

	void Start () {
		alpha = 1.0f;
		fadeIM = GetComponent<Image>();
	}

	void Update () {
		if( isFadeIn ){
			alpha = Mathf.Max( alpha - 1.0f/30, 0.0f );
			isFadeIn = ( alpha > 0.0f );
		}else if( isFadeOut ){
			alpha = Mathf.Min( alpha + 1.0f/30, 1.0f );
			isFadeOut = ( alpha < 1.0f );
		}
		fadeIM.color = new Color( 0.0f,0.0f,0.0f,alpha );
	}
}
