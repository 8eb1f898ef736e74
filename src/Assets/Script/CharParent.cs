/*
 * Draws a string as one child sprite per character, 0.16 apart. The glyph is the character code
 * minus space, and each SetText first destroys the old glyphs.
 */
using UnityEngine;

public class CharParent : MonoBehaviour {

	public Sprite[] font;	// From ' '

	public void SetText( string str,float r,float g,float b ){
		ClrText();
		for( int i = 0; i < str.Length; i++ ){
			GameObject charOB = new GameObject("Char");
			charOB.transform.parent = transform;
			charOB.transform.localPosition = new Vector3( i*0.16f,0.0f,0.0f );
			SpriteRenderer charSR = charOB.AddComponent<SpriteRenderer>();
			charSR.sprite = font[str[i]-' '];
			charSR.color = new Color( r,g,b,1.0f );
		}
	}

	public void ClrText(){
		foreach( Transform child in transform ){
			Destroy( child.gameObject );
		}
	}
}
