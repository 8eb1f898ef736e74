/*
 * Runs the flow of areas in a stage and draws the HUD gauges. Start finds the HUD renderers by
 * object name, resets player state and loads area 0. Update then steps gamef from fade-in to play.
 * On a miss or at the field's right end it fades out, then restarts or advances the area, or loads
 * the clear or over scene. The shared state sits in statics that Game_SpHitBG also writes, such as
 * missf and missc.
 */
using UnityEngine;

public class Game_WarpJudge : MonoBehaviour
{
	//ゲーム開始時に初期化されるべき変数
	public static int gamem;
	public static int gamef; //0 start, 1 live, 2 area clear, 3 crash
	public static bool pausef;
	public static int stage;
	public static int area;
	public static bool goalf;
	public static bool missf;
	public static int missc;
	public static int zanki;
	public static bool bossf; //ボス戦か
	public static GameObject bossob; //ボスオブジェクト名
	public static float bosslifem; //ボスの最大体力

	//画像読み込みが必要な変数
	public Sprite[] iconSpr;

	//その他
	private int[] maxarea = new int[]{3, 3, 3, 8}; //エリア数
	/// <summary>
	/// These lengths match the name loops in Start and the segment counts in DrawGuage.
	/// </summary>
	private SpriteRenderer[] mylifeSR = new SpriteRenderer[8];
	private SpriteRenderer[] mypowSR = new SpriteRenderer[10];
	private SpriteRenderer[] bolifeSR = new SpriteRenderer[20];
	private SpriteRenderer boguageSR;
	private SpriteRenderer boiconSR;
	private CharParent charZa; //残機描画用

	/// <summary>
	/// GameObject.Find returns null for a missing name, so every MyLife, MyPower and BossLife
	/// object and each named HUD object must exist, or GetComponent throws.
	/// </summary>
	private void Start()
	{
		//自身にタグを付けてないので、ヒエラルキー外から探してくる
		for (int ti = 0; ti < 8; ti++)
		{
			mylifeSR[ti] = GameObject.Find("MyLife_" + ti.ToString()).GetComponent<SpriteRenderer>();
		}
		for (int ti = 0; ti < 10; ti++)
		{
			mypowSR[ti] = GameObject.Find("MyPower_" + ti.ToString()).GetComponent<SpriteRenderer>();
		}
		for (int ti = 0; ti < 20; ti++)
		{
			bolifeSR[ti] = GameObject.Find("BossLife_" + ti.ToString()).GetComponent<SpriteRenderer>();
		}
		boiconSR = GameObject.Find("BossIcon").GetComponent<SpriteRenderer>();
		boguageSR = GameObject.Find("BossGuage").GetComponent<SpriteRenderer>();
		charZa = GameObject.Find("CharParent_Zanki").GetComponent<CharParent>();
		gamef = 0;
		pausef = false;
		//必要な値を入れる
		area = 0;
		StateReset();
		//エリアの設定
		AreaStart();
		goalf = false;
		//特殊アニメーションが不要なのでとりあえずここに書く
		FadeChange.isFadeIn = true;
	}

	private void Update()
	{
		if (gamef == 0) //ゲームスタート時の私をフェードインさせる
		{
			if (FadeChange.isFadeIn == false)
				gamef = 1;
		}else if (gamef == 1)
		{
			// A miss leaves play only once missc has reached zero.
			if (missf == true)
			{
				if (missc <= 0)
				{
					FadeChange.isFadeOut = true;
					gamef = 3;
				}
			}else if (Game_StageInit.fldw * 16 - 8 < Game_MyCtrl.myx)
			{
				FadeChange.isFadeOut = true;
				gamef = 2;
			}
		}else if (gamef == 2) //エリアクリア時
		{
			if (FadeChange.isFadeOut == false)
			{
				// maxarea is indexed by stage, so stage must lie in 0 to 3. After the last area,
				// SoundManager is kept alive across the load of the clear scene.
				area++;
				if (area < maxarea[stage]) //次のエリアに進む時
				{
					AreaStart();
					gamef = 0;
					FadeChange.isFadeIn = true;
				}else //ステージクリア時
				{
					//クリア画面へ
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					Application.LoadLevel("clear");
				}
			}
		}else if (gamef == 3) //ミス時の挙動
		{
			if (FadeChange.isFadeOut == false)
			{
				// A miss costs one stock. Since area is unchanged, the same area restarts after
				// StateReset restores 8 life and 0 power.
				zanki--;
				if (zanki > 0)
				{
					//エリアの設定
					StateReset();
					AreaStart();
					gamef = 0;
					FadeChange.isFadeIn = true;
				}else //ゲームオーバー
				{
					//ゲームオーバー画面へ
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					Application.LoadLevel("over");
				}
			}
		}
	}

	private void StateReset() //ゲーム本編で初期化しない挙動
	{
		missf = false;
		missc = 0;
		Game_StageInit.obgm = -1;
		Game_MyCtrl.mylife = 8;
		Game_MyCtrl.mypow = 0;
	}

	/// <summary>
	/// MapInit runs before StartSV, both for the current stage and area. The boss HUD stays hidden
	/// until OnBoss.
	/// </summary>
	private void AreaStart()
	{
		DrawZanki(zanki);
		GameObject.Find("MyIcon").GetComponent<SpriteRenderer>().sprite = iconSpr[Game_MyCtrl.mychr];
		boiconSR.enabled = false;
		boguageSR.enabled = false;
		for (int ti = 0; ti < 20; ti++)
		{
			bolifeSR[ti].enabled = false;
		}
		GameObject.Find("BGParent_Main").GetComponent<Game_StageInit>().MapInit(stage, area);
		GameObject.Find("CharParent_Stage").GetComponent<Game_StageDraw>().StartSV(stage, area);
	}

	public void OnBoss(int iconnum, GameObject ob, float lifemax)
	{
		bossf = true;
		bossob = ob;
		bosslifem = lifemax;
		boiconSR.enabled = true;
		boguageSR.enabled = true;
		for (int ti = 0; ti < 20; ti++)
		{
			bolifeSR[ti].enabled = true;
		}
		// Boss icons are taken from iconSpr at iconnum + 2.
		GameObject.Find("BossIcon").GetComponent<SpriteRenderer>().sprite = iconSpr[iconnum + 2];
		DrawGuage(2);
	}

	/// <summary>
	/// Lit segments are white and the rest grey. Life 3 lights segments 0 to 2, and power is
	/// floored first, so 4.7 lights 4.
	/// </summary>
	public void DrawGuage(int gnum)
	{
		int ti;
		switch (gnum)
		{
			case 0: //プレイヤーのライフゲージ
				for (ti = 0; ti < 8; ti++)
				{
					if (Game_MyCtrl.mylife > ti)
					{
						mylifeSR[ti].color = new Color(1f, 1f, 1f, 1f);
					}else
					{
						mylifeSR[ti].color = new Color(0.5f, 0.5f, 0.5f, 1f);
					}
				}
				break;
			case 1: //プレイヤーのパワーゲージ
				for (ti = 0; ti < 10; ti++)
				{
					if (Mathf.Floor(Game_MyCtrl.mypow) > ti)
					{
						mypowSR[ti].color = new Color(1f, 1f, 1f, 1f);
					}else
					{
						mypowSR[ti].color = new Color(0.5f, 0.5f, 0.5f, 1f);
					}
				}
				break;
			case 2: //ボスのライフゲージ
				if (bossob != null)
				{
					for (ti = 0; ti < 20; ti++)
					{
						// Each of the 20 segments is a twentieth of bosslifem: max 100 and life 37
						// gives Ceil(7.4) = 8 lit segments.
						if (Mathf.Ceil(bossob.GetComponent<Game_EnemyCtrl>().GetLife() / (bosslifem / 20f)) > ti)
						{
							bolifeSR[ti].color = new Color(1f, 1f, 1f, 1f);
						}else
						{
							bolifeSR[ti].color = new Color(0.5f, 0.5f, 0.5f, 1f);
						}
					}
				}else
				{
					for (ti = 0; ti < 20; ti++)
					{
						bolifeSR[ti].color = new Color(0.5f, 0.5f, 0.5f, 1f);
					}
				}
				break;
		}
	}

	public void DrawZanki(int zanki)
	{
		// Shows one less than the stock passed in, so a zanki of 3 reads 2. The parameter hides
		// the static field of the same name.
		charZa.SetText((zanki - 1).ToString(), 1f, 1f, 1f);
	}
}
