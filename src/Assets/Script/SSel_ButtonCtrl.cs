/*
 * Runs the stage select screen. A click on a tagged button plays a sound effect and locks input.
 * Update then counts pbc down to blink that button, start the fade-out and load the next scene.
 * Buttons 0 to 3 store their index in Game_WarpJudge.stage and go to "csel", while OK returns to
 * "title" with the BGM stopped.
 */
using UnityEngine;
using UnityEngine.UI;

public class SSel_ButtonCtrl : MonoBehaviour {

	private int pbn,pbc;

	private Vector2 tp;
	private Collider2D col;
	private SpriteRenderer buttonSR;

	private SoundManager soundM;

	void Start(){
		GameObject.Find("CharParent_SSelectNC").GetComponent<CharParent>().SetText( "STAGE SELECT",1.0f,1.0f,1.0f );
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();
		// pbn stays -1 until a button is chosen, and any other value stops input and runs the
		// countdown.
		pbn = -1;
		pbc = (30*2+15);	// Push Button Counter
		FadeChange.isFadeIn = true;
	}

	void Update(){
		if( pbn == -1 ){
			if( Input.GetMouseButtonDown(0) ){
				tp = Camera.main.ScreenToWorldPoint( Input.mousePosition );
				col = Physics2D.OverlapPoint(tp);
				if( col != null ){
					if( col.gameObject.tag == "Button_NewGame" ){
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1,0.75f);
						pbn = 0; 
					}else if( col.gameObject.tag == "Button_Continue" ){
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1,0.75f);
						pbn = 1; 
					}else if( col.gameObject.tag == "Button_Manual" ){
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1,0.75f);
						pbn = 2; 
					}else if( col.gameObject.tag == "Button_STest" ){
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1,0.75f);
						pbn = 3; 
					}else if( col.gameObject.tag == "Button_OK" ){
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(2,0.75f);
						pbn = 4; 
					}
				}
			}
		}else{
			pbc--;
			if( pbc>(30*1+15) ){
				// pbc starts at 75, so the first frame gives 74 and (74-45)%10 = 9 turns the
				// button gray. At 69 the result is 4 and white returns, giving three blinks before
				// pbc reaches 45.
				if( (pbc-(30*1+15))%10==(10-1) ){
					buttonSR.color = new Color( 0.5f,0.5f,0.5f,1.0f );
				}else if( (pbc-(30*1+15))%10==(10-1)/2 ){
					buttonSR.color = new Color( 1.0f,1.0f,1.0f,1.0f );
				}
			}else if( pbc == (30*1+15) ){
				FadeChange.isFadeOut = true;
			}else if( pbc <= 0 ){
				// Keeps the SoundManager object alive across the scene load so the next scene can
				// find it.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));

				switch(pbn){
					case 4:
						soundM.bgmStop();
						Application.LoadLevel("title");
					break;
					default:
						Game_WarpJudge.stage = pbn;
						Application.LoadLevel("csel");
					break;
				}

			}

		}

	}
}
