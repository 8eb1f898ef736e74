/*
 * Keeps the scroll position (scrx, scry, in pixels) following the player one pixel at a time, so
 * the player stays near the center (200, 120) of a 400 by 240 window. While it scrolls, it spawns
 * map enemies whose tile row or column crosses a screen edge. It then offsets the two background
 * layers, and closes or opens shutter tiles when the player passes them or a boss dies. Update
 * runs BGScr and then ShutClose each frame, and skips BGScr during a miss. Both methods share the
 * map, enemy and shutter tables and their done flags in Game_StageInit, and hand every spawn to
 * Game_EnemyBorn.
 */
using UnityEngine;

public class Game_FieldScrl : MonoBehaviour {

	//==================================================
	//スクロール初期化
	public static int scrx;								//スクロールX
	/// <summary>
	/// A field pixel at (x, y) shows on screen at (x - scrx, y - scry); both values stay at zero or
	/// above.
	/// </summary>
	public static int scry;								//スクロールY
	//==================================================

	private BGParent mainBGP;
	private BGParent backBGP;
	private Game_EnemyBorn enpEB;

	//画面初期化
	void Awake () {
		// mainBGP draws the tile layer that scrolls one for one with the field, and backBGP draws
		// the repeating background behind it.
		mainBGP = GameObject.Find ("BGParent_Main").GetComponent <BGParent> ();
		backBGP = GameObject.Find ("BGParent_Back").GetComponent <BGParent> ();
		enpEB = GameObject.Find ("EnemyParent").GetComponent <Game_EnemyBorn> ();
	}

	void Start () {
	}

	void Update () {

		// Runs whenever gamef is 1, and in other states only while pausef is clear; during a miss
		// the scroll is frozen but shutters are still checked.
		if ((1==Game_WarpJudge.gamef) || !Game_WarpJudge.pausef) {

			if (!Game_WarpJudge.missf) {

				//画面設置ルーチン
				BGScr (false);
			}

			//シャッターの開け閉め
			ShutClose ();
		}
	}

	//画面設置ルーチン
	public void BGScr(bool bornf) {

		int cnt;
		int[] BGSc = new int[2];
		// Vertical pass: each turn moves scry one pixel until the player sits in the 119 to 121
		// dead zone or an edge is hit, e.g. myy 300 with scry 0 steps scry up to 180.
		while (true) {
			BGSc[0] = 0;
			if (119f <= Game_MyCtrl.myy - scry && Game_MyCtrl.myy - scry < 121f) {
				break;
			} else if (Game_MyCtrl.myy - scry >= 121f && Game_StageInit.fldh * 16 - 241 < scry) {
				break;
			} else if (Game_MyCtrl.myy - scry < 119f && 0 >= scry) {
				break;
			} else if (Game_MyCtrl.myy - scry >= 121f) {
				// BGSc[0] is -1 when the view moves up (scry grows) and +1 when it moves down; it
				// picks which edge gets new enemies.
				BGSc[0]--;
				scry++;
			} else if (Game_MyCtrl.myy - scry < 119f) {
				BGSc[0]++;
				scry--;
			}
			if (!bornf) {
				if (BGSc [0] < 0) {
					// 240 is the screen y of the row just past the top edge; -16 is the row just
					// past the bottom.
					BGSc [1] = 240;
				} else {
					BGSc [1] = -16;
				}
				// Enemy rows are placed on tile boundaries, so this check is only needed when scry
				// is a multiple of 16.
				if (0 == scry % 16) {
					for (cnt = 0; cnt < Game_StageInit.fldenc; cnt++) {
						// Kinds 17 to 20 are not spawned while bossf is set.
						if ((17 <= Game_StageInit.flden[cnt, 2] && Game_StageInit.flden[cnt, 2] < 21) && Game_WarpJudge.bossf) {
							continue;
						} else if ((Game_StageInit.flden[cnt, 1] * 16 - scry == BGSc [1]) && (-16 <= Game_StageInit.flden[cnt, 0] * 16 - scrx && Game_StageInit.flden[cnt, 0] * 16 - scrx <= 400 && 0 <= Game_StageInit.flden[cnt, 2] && !Game_StageInit.fldenf[cnt])) {
							// Setting the flag first means an entry spawns once, even if the
							// screen scrolls back over it.
							Game_StageInit.fldenf[cnt] = true;
							enpEB.EnemyBorn (cnt, Game_StageInit.flden [cnt, 2], (Game_StageInit.flden [cnt, 0] * 16f) + 8f, (Game_StageInit.flden [cnt, 1] * 16f) + 8f, false, 0f, 0f);
						}
					}
				}
			}
		}
		// Horizontal pass, the same as the vertical one but with a 199 to 201 dead zone, a 400
		// pixel width and a right clamp of fldw*16 - 400.
		while (true) {
			BGSc[0] = 0;
			if (199f <= Game_MyCtrl.myx - scrx && Game_MyCtrl.myx - scrx < 201f) {
				break;
			} else if (Game_MyCtrl.myx - scrx >= 201f && Game_StageInit.fldw * 16 - 401 < scrx) {
				break;
			} else if (Game_MyCtrl.myx - scrx < 199f && 0 >= scrx) {
				break;
			} else if (Game_MyCtrl.myx - scrx >= 201f) {
				BGSc[0]--;
				scrx++;
			} else if (Game_MyCtrl.myx - scrx < 199f) {
				BGSc[0]++;
				scrx--;
			}
			if (!bornf) {
				if (BGSc [0] < 0) {
					BGSc [1] = 400;
				} else {
					BGSc [1] = -16;
				}
				if (0 == scrx % 16) {
					for (cnt = 0; cnt < Game_StageInit.fldenc; cnt++) {
						if ((17 <= Game_StageInit.flden[cnt, 2] && Game_StageInit.flden[cnt, 2] < 21) && Game_WarpJudge.bossf) {
							continue;
						} else if ((Game_StageInit.flden[cnt, 0] * 16 - scrx == BGSc [1]) && (-16 <= Game_StageInit.flden[cnt, 1] * 16 - scry && Game_StageInit.flden[cnt, 1] * 16 - scry <= 240 && 0 <= Game_StageInit.flden[cnt, 2] && !Game_StageInit.fldenf[cnt])) {
							Game_StageInit.fldenf[cnt] = true;
							enpEB.EnemyBorn (cnt, Game_StageInit.flden [cnt, 2], (Game_StageInit.flden [cnt, 0] * 16f) + 8f, (Game_StageInit.flden [cnt, 1] * 16f) + 8f, false, 0f, 0f);
						}
					}
				}
			}
		}

		//敵配置
		if (bornf) {
			// With bornf set, edge spawning is skipped and every unspawned entry inside the whole
			// window is spawned once the scroll has settled.
			for (cnt = 0; cnt < Game_StageInit.fldenc; cnt++) {
				if ((17 <= Game_StageInit.flden[cnt, 2] && Game_StageInit.flden[cnt, 2] < 21) && Game_WarpJudge.bossf) {
					continue;
				} else if ((-16 <= Game_StageInit.flden[cnt, 1] * 16 - scry && Game_StageInit.flden[cnt, 1] * 16 - scry <= 240) && (-16 <= Game_StageInit.flden [cnt, 0] * 16 - scrx && Game_StageInit.flden [cnt, 0] * 16 - scrx <= 400 && 0 <= Game_StageInit.flden[cnt, 2] && !Game_StageInit.fldenf[cnt])) {
					Game_StageInit.fldenf[cnt] = true;
					enpEB.EnemyBorn (cnt, Game_StageInit.flden [cnt, 2], (Game_StageInit.flden [cnt, 0] * 16f) + 8f, (Game_StageInit.flden [cnt, 1] * 16f) + 8f, false, 0f, 0f);
				}
			}
		}

		//ファイリング
		mainBGP.OfsBG (new Vector3 ((-scrx - 200f) * 0.01f, (-scry - 120f) * 0.01f, 0));
		// bbg picks how the back layer repeats; for a value outside 0 to 3 it is not moved.
		switch (Game_StageInit.bbg) {
		case 0:
			// The X offset repeats every 208 pixels (13 tiles), e.g. scrx 500 gives 500 - 2*208 =
			// 84; Y follows the full scroll.
			backBGP.OfsBG (new Vector3 ((-(scrx - (Mathf.Floor (scrx / 208) * 13 * 16)) - 200f) * 0.01f, (-scry - 120f) * 0.01f, 0));
			break;
		case 1:
			// Cases 1 and 3 both repeat every 16 pixels on both axes, so a one-tile pattern looks
			// endless.
			backBGP.OfsBG (new Vector3 ((-(scrx - (Mathf.Floor (scrx / 16) * 16)) - 200f) * 0.01f, (-(scry - (Mathf.Floor (scry / 16) * 16)) - 120f) * 0.01f, 0));
			break;
		case 2:
			// X repeats every 16 pixels and Y follows the full scroll.
			backBGP.OfsBG (new Vector3 ((-(scrx - (Mathf.Floor (scrx / 16) * 16)) - 200f) * 0.01f, (-scry - 120f) * 0.01f, 0));
			break;
		case 3:
			backBGP.OfsBG (new Vector3 ((-(scrx - (Mathf.Floor (scrx / 16) * 16)) - 200f) * 0.01f, (-(scry - (Mathf.Floor (scry / 16) * 16)) - 120f) * 0.01f, 0));
			break;
		}
	}

	//シャッターの開け閉め
	public void ShutClose() {

		int cnt, sub;
		// Shutter row columns: 0 tile x, 1 tile y, 2 length in tiles, 3 type; fldshf tracks
		// whether it is closed.
		for (sub = 0; sub < Game_StageInit.fldshc; sub++) {
			// Type 0 is a horizontal bar running right from (x, y) that closes once the player is
			// above tile row y + 1.
			if (Game_StageInit.fldsh[sub, 3] == 0) {
				if (Game_MyCtrl.myy > (Game_StageInit.fldsh[sub, 1] + 1) * 16 + 15 && !Game_StageInit.fldshf[sub]) {
					Game_StageInit.fldshf[sub] = true;
					for (cnt = 0; cnt < Game_StageInit.fldsh[sub, 2]; cnt++) {
						mainBGP.SetChip (cnt + Game_StageInit.fldsh[sub, 0], Game_StageInit.fldsh[sub, 1], 2);
						// The map is stored by rows, index row*fldw + column; tile 2 with hit
						// value 1 makes the cell solid.
						Game_StageInit.fld [Game_StageInit.fldsh [sub, 1] * Game_StageInit.fldw + cnt + Game_StageInit.fldsh [sub, 0]] = 2;
						Game_StageInit.fldhit [Game_StageInit.fldsh [sub, 1] * Game_StageInit.fldw + cnt + Game_StageInit.fldsh [sub, 0]] = 1;
						// Kind 31 is spawned at the center of each changed tile.
						enpEB.EnemyBorn (-1, 31, ((cnt + Game_StageInit.fldsh[sub, 0]) * 16f) + 8f, (Game_StageInit.fldsh [sub, 1] * 16f) + 8f, false, 0f, 0f);
					}
				}
			} else if (Game_StageInit.fldsh[sub, 3] == 1) {
				// Type 1 is a vertical bar running down from (x, y) that closes once the player is
				// right of column x + 1.
				if (Game_MyCtrl.myx > (Game_StageInit.fldsh[sub, 0] + 1) * 16 + 7 && !Game_StageInit.fldshf[sub]) {
					Game_StageInit.fldshf[sub] = true;
					for (cnt = 0; cnt < Game_StageInit.fldsh[sub, 2]; cnt++) {
						mainBGP.SetChip (Game_StageInit.fldsh[sub, 0], -cnt + Game_StageInit.fldsh[sub, 1], 3);
						Game_StageInit.fld [(-cnt + Game_StageInit.fldsh [sub, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh [sub, 0]] = 3;
						Game_StageInit.fldhit [(-cnt + Game_StageInit.fldsh [sub, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh [sub, 0]] = 1;
						enpEB.EnemyBorn (-1, 31, (Game_StageInit.fldsh[sub, 0] * 16f) + 8f, ((-cnt + Game_StageInit.fldsh[sub, 1]) * 16f) + 8f, false, 0f, 0f);
					}
				}
			} else if (Game_StageInit.fldsh[sub, 3] == 2) {
				// Type 2 is the horizontal bar closing when the player drops below row y.
				if (Game_MyCtrl.myy < Game_StageInit.fldsh[sub, 1] * 16 - 7 && !Game_StageInit.fldshf[sub]) {
					Game_StageInit.fldshf[sub] = true;
					for (cnt = 0; cnt < Game_StageInit.fldsh[sub, 2]; cnt++) {
						mainBGP.SetChip (cnt + Game_StageInit.fldsh[sub, 0], Game_StageInit.fldsh[sub, 1], 2);
						Game_StageInit.fld [Game_StageInit.fldsh [sub, 1] * Game_StageInit.fldw + cnt + Game_StageInit.fldsh [sub, 0]] = 2;
						Game_StageInit.fldhit [Game_StageInit.fldsh [sub, 1] * Game_StageInit.fldw + cnt + Game_StageInit.fldsh [sub, 0]] = 1;
						enpEB.EnemyBorn (-1, 31, ((cnt + Game_StageInit.fldsh[sub, 0]) * 16f) + 8f, (Game_StageInit.fldsh [sub, 1] * 16f) + 8f, false, 0f, 0f);
					}
				}
			} else if (Game_StageInit.fldsh[sub, 3] == 3) {
				// Type 3 is the vertical bar closing when the player moves left of column x.
				if (Game_MyCtrl.myx < Game_StageInit.fldsh[sub, 0] * 16 - 7 && !Game_StageInit.fldshf[sub]) {
					Game_StageInit.fldshf[sub] = true;
					for (cnt = 0; cnt < Game_StageInit.fldsh[sub, 2]; cnt++) {
						mainBGP.SetChip (Game_StageInit.fldsh[sub, 0], -cnt + Game_StageInit.fldsh[sub, 1], 3);
						Game_StageInit.fld [(-cnt + Game_StageInit.fldsh [sub, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh [sub, 0]] = 3;
						Game_StageInit.fldhit [(-cnt + Game_StageInit.fldsh [sub, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh [sub, 0]] = 1;
						enpEB.EnemyBorn (-1, 31, (Game_StageInit.fldsh[sub, 0] * 16f) + 8f, ((-cnt + Game_StageInit.fldsh[sub, 1]) * 16f) + 8f, false, 0f, 0f);
					}
				}
			} else if (Game_StageInit.fldsh[sub, 3] == 4) {
				// Type 4 opens a closed horizontal bar after the boss's life reaches zero,
				// resetting its tiles and hit values to 0.
				if (Game_WarpJudge.bossob != null && Game_WarpJudge.bossf && Game_WarpJudge.bossob.GetComponent <Game_EnemyCtrl> ().GetLife () <= 0f && Game_StageInit.fldshf[sub]) {
					// Clearing the flag makes the opening happen once.
					Game_StageInit.fldshf[sub] = false;
					for (cnt = 0; cnt < Game_StageInit.fldsh[sub, 2]; cnt++) {
						mainBGP.SetChip (cnt + Game_StageInit.fldsh[sub, 0], Game_StageInit.fldsh[sub, 1], 0);
						Game_StageInit.fld [Game_StageInit.fldsh [sub, 1] * Game_StageInit.fldw + cnt + Game_StageInit.fldsh [sub, 0]] = 0;
						Game_StageInit.fldhit [Game_StageInit.fldsh [sub, 1] * Game_StageInit.fldw + cnt + Game_StageInit.fldsh [sub, 0]] = 0;
						enpEB.EnemyBorn (-1, 31, ((cnt + Game_StageInit.fldsh[sub, 0]) * 16f) + 8f, (Game_StageInit.fldsh [sub, 1] * 16f) + 8f, false, 0f, 0f);
					}
				}
			} else if (Game_StageInit.fldsh[sub, 3] == 5) {
				// Type 5 is the vertical form of type 4.
				if (Game_WarpJudge.bossob != null && Game_WarpJudge.bossf && Game_WarpJudge.bossob.GetComponent <Game_EnemyCtrl> ().GetLife () <= 0f && Game_StageInit.fldshf[sub]) {
					Game_StageInit.fldshf[sub] = false;
					for (cnt = 0; cnt < Game_StageInit.fldsh[sub, 2]; cnt++) {
						mainBGP.SetChip (Game_StageInit.fldsh[sub, 0], -cnt + Game_StageInit.fldsh[sub, 1], 0);
						Game_StageInit.fld [(-cnt + Game_StageInit.fldsh [sub, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh [sub, 0]] = 0;
						Game_StageInit.fldhit [(-cnt + Game_StageInit.fldsh [sub, 1]) * Game_StageInit.fldw + Game_StageInit.fldsh [sub, 0]] = 0;
						enpEB.EnemyBorn (-1, 31, (Game_StageInit.fldsh[sub, 0] * 16f) + 8f, ((-cnt + Game_StageInit.fldsh[sub, 1]) * 16f) + 8f, false, 0f, 0f);
					}
				}
			}
		}
	}
}
