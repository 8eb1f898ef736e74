/*
 * Game over screen: shows the text, plays BGM track 7, and waits for a click on the Continue or OK
 * button. The chosen button then blinks for 60 frames, the screen fades out over 45 frames, and
 * the game scene or the title scene loads.
 */
using UnityEngine;

public class Over_ButtonCtrl : MonoBehaviour
{
	private int pbn, pbc;
	private Vector2 tp;
	private Collider2D col;
	private SpriteRenderer buttonSR;
	private SoundManager soundM;

	private void Start()
	{
		//ゲームオーバー画面の時
		GameObject.Find("CharParent_GOverNC").GetComponent<CharParent>().SetText("GAME OVER", 0.75f, 0, 0.75f);
		//SoundManager取得
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmPlay(7, 0.5f);
		//タッチ取得
		pbn = -1; //-1 none, 0 Continue, 1 Exit
		// 105 frames, made of 60 frames of blinking followed by 45 frames of fade.
		pbc = 105;
		//フェードインスタート
		FadeChange.isFadeIn = true;
	}

	private void Update()
	{
		if (pbn == -1)
		{
			if (Input.GetMouseButtonDown(0))
			{
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// Picks the 2D collider under the click in world space; clicks that miss both
				// tagged buttons are ignored.
				col = Physics2D.OverlapPoint(tp);
				if (col != null)
				{
					if (col.gameObject.tag == "Button_Continue")
					{
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						//ボタン効果音
						soundM.sePlay(1, 0.75f);
						pbn = 0;
					}else if (col.gameObject.tag == "Button_OK")
					{
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						//ボタン効果音
						soundM.sePlay(2, 0.75f);
						pbn = 1;
					}
				}
			}
		}else //ボタンを押した後の挙動
		{
			pbc--;
			if (pbc > 45)
			{
				// Turns the button grey when (pbc - 45) % 10 is 9 and white when it is 4; for
				// example, pbc 104 is grey and 99 is white, so it toggles every 5 frames.
				if ((pbc - 45) % 10 == 9)
				{
					buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1f);
				}
				else if ((pbc - 45) % 10 == 4)
				{
					buttonSR.color = new Color(1f, 1f, 1f, 1f);
				}
			}else if (pbc == 45)
				FadeChange.isFadeOut = true;
			else if (pbc <= 0)
			{
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				//選択されたボタンによって挙動変化
				switch (pbn)
				{
					case 0: //Continue
						// Continue resets zanki to 5 before reloading the game scene.
						Game_WarpJudge.zanki = 5;
						Application.LoadLevel("game");
						break;
					case 1: //Exit
						soundM.bgmStop();
						//Titleシーンに切り替える
						Application.LoadLevel("title");
						break;
				}
			}
		}
	}
}
