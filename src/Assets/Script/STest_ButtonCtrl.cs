/*
 * Drives the sound test screen. The BNext/BPrev and SNext/SPrev buttons step a BGM counter and an
 * SE counter shown as two digits, and the play buttons send the current value to SoundManager.
 * Only the OK button ends the screen: it starts the same pbc countdown used by the other menus,
 * which blinks the button, fades out and loads "title" with the BGM stopped.
 */
using UnityEngine;
using UnityEngine.UI;

public class STest_ButtonCtrl : MonoBehaviour {

	private int bgmtrack,setrack;
	private int pbn,pbc;

	private Vector2 tp;
	private Collider2D col;

	private CharParent charPBGM,charPSE;

	private SpriteRenderer buttonSR;

	private SoundManager soundM;

	void Start(){
		GameObject.Find("CharParent_STestNC").GetComponent<CharParent>().SetText( "SOUND TEST MODE",1.0f,1.0f,1.0f );
		GameObject.Find("CharParent_BGMNC").GetComponent<CharParent>().SetText( "BGM",0.5f,0.5f,0.75f );
		GameObject.Find("CharParent_SENC").GetComponent<CharParent>().SetText( "SE",0.75f,0.5f,0.5f );

		charPBGM = GameObject.Find("CharParent_BGMTrack").GetComponent<CharParent>();
		charPSE = GameObject.Find("CharParent_SETrack").GetComponent<CharParent>();

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();

		bgmtrack = 0;
		setrack = 0;
		// ToString("D2") pads to two digits, so 0 shows as "00".
		charPBGM.SetText( bgmtrack.ToString("D2"),1.0f,1.0f,1.0f );
		charPSE.SetText( setrack.ToString("D2"),1.0f,1.0f,1.0f );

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
					if( col.gameObject.tag == "Button_OK" ){
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(2,0.75f);
						pbn = 0; 

					}else if( col.gameObject.tag == "Button_BNext" ){	// BGM Next

						// bgmtrack runs from 0 to 8 in a ring, and the Prev branch adds 8 mod 9 to
						// step back, so 0 becomes 8.
						bgmtrack = (bgmtrack+1)%9;
						charPBGM.SetText( bgmtrack.ToString("D2"),1.0f,1.0f,1.0f );

					}else if( col.gameObject.tag == "Button_BPrev" ){	// BGM Prev

						bgmtrack = (bgmtrack+8)%9;
						charPBGM.SetText( bgmtrack.ToString("D2"),1.0f,1.0f,1.0f );

					}else if( col.gameObject.tag == "Button_BPlay" ){	// BGM Play・Stop

						// Value 0 means silence, so value n plays SoundManager track n-1; for
						// example 8 plays index 7.
						if( bgmtrack == 0 ){	// BGM Stop
							soundM.bgmStop();
						}else{				// BGM Play
							soundM.bgmPlay( bgmtrack-1,0.5f );
						}

					}else if( col.gameObject.tag == "Button_SNext" ){	// SE Next

						// The SE counter wraps over 0 to 19, matching the twenty setrack slots, so
						// 19+1 becomes 0 and Prev turns 0 into 19.
						setrack = (setrack+1)%20;
						charPSE.SetText( setrack.ToString("D2"),1.0f,1.0f,1.0f );

					}else if( col.gameObject.tag == "Button_SPrev" ){	// SE Prev

						setrack = (setrack+19)%20;
						charPSE.SetText( setrack.ToString("D2"),1.0f,1.0f,1.0f );

					}else if( col.gameObject.tag == "Button_SPlay" ){	// SE Play

						soundM.sePlay( setrack,0.75f );

					}
				}
			}
		}else{
			pbc--;
			if( pbc>(30*1+15) ){
				if( (pbc-(30*1+15))%10==(10-1) ){
					buttonSR.color = new Color( 0.5f,0.5f,0.5f,1.0f );
				}else if( (pbc-(30*1+15))%10==(10-1)/2 ){
					buttonSR.color = new Color( 1.0f,1.0f,1.0f,1.0f );
				}
			}else if( pbc == (30*1+15) ){
				FadeChange.isFadeOut = true;
			}else if( pbc <= 0 ){
				soundM.bgmStop();
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				Application.LoadLevel("title");
			}

		}

	}
}
