/*
 * Loads one stage area from four CSV resources into public static arrays, then rebuilds the level
 * from them. MapInit calls MapLoad first, then sets the flag and collision arrays, clears enemies,
 * redraws the main tile layer and one of four back layers picked by bbg, resets the player's
 * static state and position, and changes the BGM only when the track differs. Every grid is stored
 * bottom row first, so file rows and y values are flipped on load. The static fields keep the last
 * loaded area until the next MapLoad.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_StageInit : MonoBehaviour
{
	public static int bgm;
	public static Color bcolor;
	public static int bbg;
	public static int startx;
	public static int starty;
	/// <summary>
	/// Each grid is flat and row-major, indexed y * fldw + x, so fldw * fldh must stay within 16383
	/// cells.
	/// </summary>
	public static int[] fld = new int[16383];
	public static int[] fldhit = new int[16383];
	public static int fldw;
	public static int fldh;
	public static int[,] flden = new int[100,3];
	public static bool[] fldenf = new bool[100];
	public static int fldenc;
	public static int[,] fldsh = new int[10,4];
	public static bool[] fldshf = new bool[10];
	public static int fldshc;
	public static int[] fldback = new int[16383];
	public static int obgm;

	private BGParent mainBGP;
	private BGParent backBGP;
	private Game_WarpJudge bgWJ;
	private SoundManager soundM;
	private CSVReader csvCB = new CSVReader();

	/// <summary>
	/// Four rows of 13 chip codes, copied into the bbg 0 back layer.
	/// </summary>
	private int[] mtpaturn = new int[]{
	 0, 1, 5, 5, 5, 5, 5, 5, 5, 5, 5, 3, 4,
	 6, 6, 0, 1, 5, 5, 5, 5, 5, 3, 4, 6, 6,
	 6, 6, 6, 6, 0, 1, 5, 3, 4, 6, 6, 6, 6,
	 6, 6, 6, 6, 6, 6, 2, 6, 6, 6, 6, 6, 6};
	
	private void Awake()
	{
		mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		backBGP = GameObject.Find("BGParent_Back").GetComponent<BGParent>();
		bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	public void MapInit(int stage, int area)
	{
		//CSVファイル読み込み
		MapLoad(stage, area);
		//配列に各値を入力
		int tj;
		int ti;
		for (tj = 0; tj < 100; tj++)
			fldenf[tj] = false;
		for (tj = 0; tj < 10; tj++)
		{
			// Only entries whose column 3 value is 4 or 5 start flagged; the rest start cleared.
			if (fldsh[tj,3] == 4 || fldsh[tj,3] == 5)
				fldshf[tj] = true;
			else
				fldshf[tj] = false;
		}
		// Builds the collision grid from tile codes; for example, 0 gives 0, 5 gives 1, 20 gives 2
		// and 30 gives 0.
		for (tj = 0; tj < fldw * fldh; tj++)
		{
			if (fld[tj] == 0)
				fldhit[tj] = 0;
			else if (fld[tj] < 18)
				fldhit[tj] = 1;
			else if (fld[tj] >= 18 && fld[tj] < 24)
				fldhit[tj] = 2;
			else
				fldhit[tj] = 0;
		}
		//敵配置リセット
		GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>().DestroyEnemys();
		//ここに背景表示と背景スクロール処理を置くよー
		GameObject.Find("Panel_B").GetComponent<CanvasRenderer>().GetComponent<Image>().color = bcolor;
		Game_FieldScrl.scrx = 0;
		Game_FieldScrl.scry = 0;
		// The main layer is resized to the field before any chip is set.
		mainBGP.ChangeScr(fldw, fldh);
		for (tj = 0; tj < fldh; tj++)
		{
			for (ti = 0; ti < fldw; ti++)
			{
				mainBGP.SetChip(ti, tj, fld[tj * fldw + ti], 1f, 1f, 1f);
			}
		}
		mainBGP.PrioBG(180);
		switch (bbg)
		{
			case 0:
				backBGP.ChangeScr(39, 11);
				backBGP.FillChip(0, 0, 38, 5, 39, 1f, 1f, 1f);
				backBGP.FillChip(0, 6, 38, 6, 38, 1f, 1f, 1f);
				// Tiles the 13-wide pattern three times across the 39 columns, rows 7 to 10; code
				// 6 becomes chip 0 and any other code c becomes chip c + 32.
				for (tj = 0; tj < 3; tj++)
				{
					for (ti = 0; ti < 4; ti++)
					{
						for (int tk = 0; tk < 13; tk++)
						{
							if (mtpaturn[ti * 13 + tk] == 6)
								backBGP.SetChip(tj * 13 + tk, ti + 7, 0, 1f, 1f, 1f);
							else
								backBGP.SetChip(tj * 13 + tk, ti + 7, mtpaturn[ti * 13 + tk] + 32, 1f, 1f, 1f);
						}
					}
				}
				break;
			case 1:
				backBGP.ChangeScr(26, 16);
				backBGP.FillChip(0, 0, 25, 15, 40, 1f, 1f, 1f);
				break;
			case 2:
				backBGP.ChangeScr(26, 12);
				backBGP.FillChip(0, 0, 25, 10, 42, 1f, 1f, 1f);
				backBGP.FillChip(0, 11, 25, 11, 41, 1f, 1f, 1f);
				break;
			case 3:
				backBGP.ChangeScr(26, 16);
				backBGP.FillChip(0, 0, 25, 15, 43, 1f, 1f, 1f);
				break;
		}
		backBGP.PrioBG(160);
		//必要な値の入力
		Game_MyCtrl.myatn = 0;
		Game_MyCtrl.myatt = 0;
		Game_MyCtrl.mydam = 0;
		Game_MyCtrl.mymutd = 0;
		Game_MyCtrl.myj = 1;
		Game_MyCtrl.myh = 1;
		// Positions are in pixels at 16 per tile: x is the tile centre, and y counts up from the
		// bottom because starty is read top-down; for example, fldh 15 and starty 2 give myy =
		// 208.
		Game_MyCtrl.myx = startx * 16 + 8;
		Game_MyCtrl.myy = fldh * 16 - starty * 16;
		Game_MyCtrl.myvx = 0;
		Game_MyCtrl.myvy = 0;
		Game_MyCtrl.mycvx = 0;
		Game_MyCtrl.mycvy = 0;
		Game_MyCtrl.mylift = null;
		Game_WarpJudge.bossf = false;
		//背景スクロール処理
		GameObject.Find("BGParent_Main").GetComponent<Game_FieldScrl>().BGScr(true);
		//ゲージ描画
		bgWJ.DrawGuage(0);
		bgWJ.DrawGuage(1);
		//自機の初期位置
		GameObject.Find("My").transform.position = new Vector3((Game_MyCtrl.myx - Game_FieldScrl.scrx - 200) * 0.01f, (Game_MyCtrl.myy - Game_FieldScrl.scry - 120) * 0.01f, 0f);
		GameObject.Find("My").transform.rotation = Quaternion.Euler(0f,0f,0f);
		//BGM再生
		if (bgm != obgm)
		{
			if (bgm == -1)
				soundM.bgmStop();
			else
				soundM.bgmPlay(bgm, 0.5f);
			obgm = bgm;
		}
	}

	public void MapLoad(int stage, int area)
	{
		//基本情報
		csvCB.CSVRead("Stages/h" + (stage + 1).ToString() + "_" + (area + 1).ToString());
		// Row 0 of the h file holds the BGM, the background RGB in 0 to 255, the back layer type
		// and the start tile.
		bgm = int.Parse(csvCB.csvDatas[0][0]);
		bcolor = new Color(float.Parse(csvCB.csvDatas[0][1]) / 255f, float.Parse(csvCB.csvDatas[0][2]) / 255f, float.Parse(csvCB.csvDatas[0][3]) / 255f, 1f);
		bbg = int.Parse(csvCB.csvDatas[0][4]);
		startx = int.Parse(csvCB.csvDatas[0][5]);
		starty = int.Parse(csvCB.csvDatas[0][6]);
		//背景
		csvCB.CSVRead("Stages/f" + (stage + 1).ToString() + "_" + (area + 1).ToString());
		// In the f file, width and height are in row 0, and the tile codes are in every third
		// column starting at column 1.
		fldw = int.Parse(csvCB.csvDatas[0][1]);
		fldh = int.Parse(csvCB.csvDatas[0][2]);
		for (int tj = 0; tj < fldh; tj++)
		{
			for (int ti = 0; ti < fldw; ti++)
			{
				// Stores file row 0 as the top row, so fld row 0 is the bottom of the map.
				fld[(fldh - 1 - tj) * fldw + ti] = int.Parse(csvCB.csvDatas[tj + 1][ti * 3 + 1]);
			}
		}
		//敵情報
		csvCB.CSVRead("Stages/o" + (stage + 1).ToString() + "_" + (area + 1).ToString());
		// Every CSV row counts as one entry, and its y is flipped the same way as the tiles.
		fldenc = csvCB.csvDatas.Count;
		for (int tj = 0; tj < fldenc; tj++)
		{
			flden[tj, 0] = int.Parse(csvCB.csvDatas[tj][0]);
			flden[tj, 1] = fldh - 1 - int.Parse(csvCB.csvDatas[tj][1]);
			flden[tj, 2] = int.Parse(csvCB.csvDatas[tj][2]);
		}
		//スプライトヒット
		csvCB.CSVRead("Stages/s" + (stage + 1).ToString() + "_" + (area + 1).ToString());
		fldshc = csvCB.csvDatas.Count;
		for (int tj = 0; tj < fldshc; tj++)
		{
			fldsh[tj, 0] = int.Parse(csvCB.csvDatas[tj][0]);
			fldsh[tj, 1] = fldh - 1 - int.Parse(csvCB.csvDatas[tj][1]);
			fldsh[tj, 2] = int.Parse(csvCB.csvDatas[tj][2]);
			fldsh[tj, 3] = int.Parse(csvCB.csvDatas[tj][3]);
		}
	}
}
