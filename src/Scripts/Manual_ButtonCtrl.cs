/*
 * Shows a title text, stops the BGM, and waits for any click, which plays a sound, fades out and
 * loads the title scene.
 */
using UnityEngine;

public class Manual_ButtonCtrl : MonoBehaviour
{
	private int pbn, pbc;
	private SoundManager soundM;

	private void Start()
	{
		//タイトル文字
		GameObject.Find("CharParent_SimpleMNC").GetComponent<CharParent>().SetText("SIMPLE MANUAL", 0.75f, 0.5f, 0.5f);
		//SoundManager取得
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmStop();
		//タッチ取得
		pbn = -1; //-1 none, 0 Press
		// The first decrement after a click reaches 45 and starts the fade at once; 45 more frames
		// pass before the scene loads.
		pbc = 46;
		//フェードインスタート
		FadeChange.isFadeIn = true;
	}

	private void Update()
	{
		if (pbn == -1)
		{
			if (Input.GetMouseButtonDown(0))
			{
				//ボタン効果音
				soundM.sePlay(2, 0.75f);
				pbn = 0;
			}
		}else //スタートボタンを押した後の挙動
		{
			pbc--;
			if (pbc == 45)
				FadeChange.isFadeOut = true;
			else if (pbc <= 0)
			{
				// Keeps the SoundManager alive through the scene change.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				Application.LoadLevel("title");
			}
		}
	}
}
