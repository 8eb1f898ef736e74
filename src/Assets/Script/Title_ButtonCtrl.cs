using UnityEngine;
using UnityEngine.UI;

public class Title_ButtonCtrl : MonoBehaviour {

	private int pbn,pbc;

	private Vector2 tp;
	private Collider2D col;
	private SpriteRenderer buttonSR;

	private SoundManager soundM;

	void Start(){
		GameObject.Find("Copyright").GetComponent<Text>().text = "(C) Pixelwright 2017-" + System.DateTime.Now.Year.ToString();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();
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
					}
				}
			}
		}else{
			pbc--;
			// While pbc counts down from 74 to 46 the button alternates gray and white every five
			// frames, and the fade then takes the last 45 frames.
			if( pbc>(30*1+15) ){
				if( (pbc-(30*1+15))%10==(10-1) ){
					buttonSR.color = new Color( 0.5f,0.5f,0.5f,1.0f );
				}else if( (pbc-(30*1+15))%10==(10-1)/2 ){
					buttonSR.color = new Color( 1.0f,1.0f,1.0f,1.0f );
				}
			}else if( pbc == (30*1+15) ){
				FadeChange.isFadeOut = true;
			}else if( pbc <= 0 ){
				// Runs before every branch so the SoundManager object outlives the load.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));

				switch(pbn){
					// New game sets gamem 0, stage 0 and zanki 5 before character select. Continue
					// sets gamem 1 and zanki 5 but leaves stage for the stage select screen to
					// set.
					case 0:
						Game_WarpJudge.gamem = 0;
						Game_WarpJudge.stage = 0;
						Game_WarpJudge.zanki = 5;
						Application.LoadLevel("csel");
					break;
					case 1:
						Game_WarpJudge.gamem = 1;
						Game_WarpJudge.zanki = 5;
						Application.LoadLevel("ssel");
					break;
					case 2:
						Application.LoadLevel("manual");
					break;
					case 3:
						soundM.bgmStop();
						Application.LoadLevel("stest");
					break;
				}

			}
		}
	}
}
