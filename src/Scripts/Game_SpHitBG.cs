/*
 * Moves a box-shaped object one frame against the 16-pixel tile grid of Game_StageInit and returns
 * its new position and velocity. SpHitBG tests the edges the box would have after this frame's
 * motion against fldhit. It treats the field's top, left and right bounds as walls, pulls the box
 * flush to any blocking edge, then changes velocity by object kind num. When num is -1 it also
 * updates Game_MyCtrl landing, airborne and damage state, plays sounds through SoundManager and
 * starts a miss through Game_WarpJudge.
 */
using UnityEngine;

public class Game_SpHitBG : MonoBehaviour
{
	public float x1;
	public float y1;
	public float cvx1;
	public float cvy1;

	/// <summary>
	/// The center is (x+px, y+py) and y grows upward. The result holds the new x and y with px and
	/// py taken off again, followed by the final cvx and cvy.
	/// </summary>
	public Vector4 SpHitBG(int num, float x, float y, int px, int py, int w, int h, float vx, float vy, float cvx, float cvy)
	{
		Game_WarpJudge wjc = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
		SoundManager smgr = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		float chkx = x + px;
		float chky = y + py;
		// w and h are ints, so w / 2 truncates and both edges are inclusive pixels: w 16 spans
		// chkx-8 to chkx+7, and w 15 spans chkx-7 to chkx+6.
		float ctx = chkx - w / 2;
		float cty = chky - h / 2;
		float cbx = chkx + w / 2 - 1f;
		float cby = chky + h / 2 - 1f;
		// The n-prefixed edges are where the box would sit after adding vx and vy; only these are
		// tested in the direction of motion.
		float nctx = ctx + vx;
		float ncty = cty + vy;
		float ncbx = cbx + vx;
		float ncby = cby + vy;
		// Each pixel is floored by 16 into a tile column or row and clamped into the field, so x
		// -5 samples column 0 and anything past the edge samples the last column.
		int chkxb = (int)Mathf.Min(Mathf.Max(0f, Mathf.Floor(chkx / 16f)), Game_StageInit.fldw - 1);
		int chkyb = (int)Mathf.Min(Mathf.Max(0f, Mathf.Floor(chky / 16f)), Game_StageInit.fldh - 1);
		int ctxb = (int)Mathf.Min(Mathf.Max(0f, Mathf.Floor(ctx / 16f)), Game_StageInit.fldw - 1);
		int ctyb = (int)Mathf.Min(Mathf.Max(0f, Mathf.Floor(cty / 16f)), Game_StageInit.fldh - 1);
		int cbxb = (int)Mathf.Min(Mathf.Max(0f, Mathf.Floor(cbx / 16f)), Game_StageInit.fldw - 1);
		int cbyb = (int)Mathf.Min(Mathf.Max(0f, Mathf.Floor(cby / 16f)), Game_StageInit.fldh - 1);
		int nctxb = (int)Mathf.Min(Mathf.Max(0f, Mathf.Floor(nctx / 16f)), Game_StageInit.fldw - 1);
		int nctyb = (int)Mathf.Min(Mathf.Max(0f, Mathf.Floor(ncty / 16f)), Game_StageInit.fldh - 1);
		int ncbxb = (int)Mathf.Min(Mathf.Max(0f, Mathf.Floor(ncbx / 16f)), Game_StageInit.fldw - 1);
		int ncbyb = (int)Mathf.Min(Mathf.Max(0f, Mathf.Floor(ncby / 16f)), Game_StageInit.fldh - 1);
		float tmp;
		bool[] hitUDLR = new bool[4];
		bool[] gate = new bool[2];
		// Each moving edge is probed at its middle and both corners, at index row * fldw + column.
		// A value of 1 blocks; a value of 2 is only tested under the bottom edge, as a gate.
		if (Game_StageInit.fldhit[nctyb * Game_StageInit.fldw + chkxb] == 1
				|| Game_StageInit.fldhit[nctyb * Game_StageInit.fldw + ctxb] == 1
				|| Game_StageInit.fldhit[nctyb * Game_StageInit.fldw + cbxb] == 1)
			hitUDLR[0] = true;
		if (Game_StageInit.fldhit[ncbyb * Game_StageInit.fldw + chkxb] == 1
				|| Game_StageInit.fldhit[ncbyb * Game_StageInit.fldw + ctxb] == 1
				|| Game_StageInit.fldhit[ncbyb * Game_StageInit.fldw + cbxb] == 1)
			hitUDLR[1] = true;
		if (Game_StageInit.fldhit[chkyb * Game_StageInit.fldw + nctxb] == 1
				|| Game_StageInit.fldhit[ctyb * Game_StageInit.fldw + nctxb] == 1
				|| Game_StageInit.fldhit[cbyb * Game_StageInit.fldw + nctxb] == 1)
			hitUDLR[2] = true;
		if (Game_StageInit.fldhit[chkyb * Game_StageInit.fldw + ncbxb] == 1
				|| Game_StageInit.fldhit[ctyb * Game_StageInit.fldw + ncbxb] == 1
				|| Game_StageInit.fldhit[cbyb * Game_StageInit.fldw + ncbxb] == 1)
			hitUDLR[3] = true;
		if (Game_StageInit.fldhit[nctyb * Game_StageInit.fldw + chkxb] == 2
				|| Game_StageInit.fldhit[nctyb * Game_StageInit.fldw + ctxb] == 2
				|| Game_StageInit.fldhit[nctyb * Game_StageInit.fldw + cbxb] == 2)
			gate[0] = true;
		// A bottom edge more than 16 pixels below the field ends the player at once, with the same
		// miss setup used when life runs out.
		if (chky - h/2 < -16f && num == -1)
		{
			smgr.sePlay(9,0.75f);
			smgr.bgmStop();
			Game_MyCtrl.mylife = 0;
			wjc.DrawGuage(0);
			Game_MyCtrl.myatn = 0;
			Game_MyCtrl.myatt = 0;
			Game_MyCtrl.mylift = null;
			Game_WarpJudge.missf = true;
			Game_WarpJudge.missc = 180;
		}
		// The top, left and right field borders act as walls. Example: with fldw 20, a right edge
		// past pixel 320 counts as a right hit.
		if (Game_StageInit.fldh * 16 < chky + h / 2 - 1f)
			hitUDLR[1] = true;
		if (chkx - w/2 < 0)
			hitUDLR[2] = true;
		if (Game_StageInit.fldw * 16 < chkx + w/2 - 1f)
			hitUDLR[3] = true;
		//下側のヒット
		if (hitUDLR[0] && !hitUDLR[1])
		{
			// Each side is resolved only when its opposite side is clear, so a box blocked both
			// above and below does not snap vertically.
			if (num == -1)
			{
				// This if has no braces: the mymutd test is its body, so damage needs a tile with
				// fld value 1, mymutd at or below zero and no running miss.
				if (Game_StageInit.fld[nctyb * Game_StageInit.fldw + chkxb] == 1
						|| Game_StageInit.fld[nctyb * Game_StageInit.fldw + ctxb] == 1
						|| Game_StageInit.fld[nctyb * Game_StageInit.fldw + cbxb] == 1)
				if (Game_MyCtrl.mymutd <= 0 && !Game_WarpJudge.missf)
				{
					smgr.sePlay(8,0.75f);
					Game_MyCtrl.mylife--;
					wjc.DrawGuage(0);
					Game_MyCtrl.myatn = 0;
					Game_MyCtrl.myatt = 0;
					//強制ミス判定
					if (Game_MyCtrl.mylife > 0)
					{
						// The upward 5.5 makes vy positive, so the steps below that need vy < 0
						// skip landing for the player this frame.
						cvy = 5.5f;
						vy = cvy;
						Game_MyCtrl.mydam = 24;
						Game_MyCtrl.mymutd = 120;
					}
					else
					{
						smgr.sePlay(9,0.75f);
						smgr.bgmStop();
						Game_MyCtrl.mylift = null;
						Game_WarpJudge.missf = true;
						Game_WarpJudge.missc = 180;
					}
				}
			}
			if (num == 4 || num == 5)
			{
				// Kinds 4 and 5 turn at ledges: if the tile below the right corner is open they
				// head left, otherwise if the tile below the left corner is open they head right.
				if (Game_StageInit.fldhit[nctyb * Game_StageInit.fldw + ncbxb] == 0)
				{
					cvx = -Mathf.Abs(cvx);
					vx = cvx;
				}else if (Game_StageInit.fldhit[nctyb * Game_StageInit.fldw + nctxb] == 0)
				{
					cvx = Mathf.Abs(cvx);
					vx = cvx;
				}
			}
			// Pulls the bottom edge onto the top of the blocking row. Example: chky 42, h 16, vy
			// -3 gives cty 34, ncty 31 and Ceil(31/16)*16 = 32, so tmp is 40, chky drops to 40 and
			// the bottom rests at 32.
			tmp = Mathf.Ceil(ncty / 16f) * 16f + h / 2;
			if (chky > tmp)
				chky = tmp;
			// Landing while falling clears the jump flag and the lift. Sound 5 plays only if the
			// player was airborne.
			if (vy < 0 && num == -1)
			{
				if (Game_MyCtrl.myj == 1)
					smgr.sePlay(5,0.75f);
				Game_MyCtrl.myj = 0;
				Game_MyCtrl.mylift = null;
			}
		}
		//上側のヒット
		if (hitUDLR[1] && !hitUDLR[0])
		{
			// This mirrors the floor case: chky only rises, so the top pixel ends just under the
			// blocking row.
			tmp = Mathf.Floor(ncby / 16f) * 16f - h / 2;
			if (chky < tmp)
				chky = tmp;
		}
		//左側のヒット
		if (hitUDLR[2] && !hitUDLR[3])
		{
			// The side snaps work the same way on x: the box moves toward the wall until flush and
			// is never pushed away from it.
			tmp = Mathf.Ceil(nctx / 16f) * 16f + w / 2;
			if (chkx > tmp)
				chkx = tmp;
		}
		//右側のヒット
		if (hitUDLR[3] && !hitUDLR[2])
		{
			tmp = Mathf.Floor(ncbx / 16f) * 16f - w / 2;
			if (chkx < tmp)
				chkx = tmp;
		}
		//ゲートのヒット
		if (gate[0] && Mathf.Floor(ncty / 16f) * 16f < Mathf.Floor(cty / 16f) * 16f)
		{
			//下側のヒットと全く同じ
			if (num == 4 || num == 5)
			{
				if (Game_StageInit.fldhit[nctyb * Game_StageInit.fldw + ncbxb] == 0)
				{
					cvx = -Mathf.Abs(cvx);
					vx = cvx;
				}else if (Game_StageInit.fldhit[nctyb * Game_StageInit.fldw + nctxb] == 0)
				{
					cvx = Mathf.Abs(cvx);
					vx = cvx;
				}
			}
			tmp = Mathf.Ceil(ncty / 16f) * 16f + h / 2;
			if (chky > tmp)
				chky = tmp;
			if (vy < 0 && num == -1)
			{
				if (Game_MyCtrl.myj == 1)
					smgr.sePlay(5,0.75f);
				Game_MyCtrl.myj = 0;
				Game_MyCtrl.mylift = null;
			}
			gate[1] = true;
		}
		// The player becomes airborne unless it stands on solid ground or a gate or rides a lift.
		if (num == -1 && !hitUDLR[0] && !gate[1] && Game_MyCtrl.mylift == null)
			Game_MyCtrl.myj = 1;
		//下向き速度が0になる
		if (num == -1)
		{
			// The player stops dead against whatever it hits; the other kinds choose their
			// response in the switch.
			if ((hitUDLR[0] || gate[1]) && vy < 0)
			{
				cvy = 0;
				vy = 0;
			}
			if (hitUDLR[1] && !hitUDLR[0] && vy > 0)
			{
				cvy = 0;
				vy = 0;
			}
			if (hitUDLR[2] && !hitUDLR[3] && vx < 0)
			{
				cvx = 0;
				vx = 0;
			}
			if (hitUDLR[3] && !hitUDLR[2] && vx > 0)
			{
				cvx = 0;
				vx = 0;
			}
		}else
		{
			switch (num)
			{
				// Kinds 0, 3, 4, 5 and 20 stop vertically and reverse at walls. Kind 1 differs
				// only by bouncing up at 4.5 when it lands.
				case 0:
				case 3:
				case 4:
				case 5:
				case 20://このへんは今のところ同じです
					if ((hitUDLR[0] || gate[1]) && vy < 0)
					{
						cvy = 0;
						vy = 0;
					}
					if (hitUDLR[1] && !hitUDLR[0] && vy > 0)
					{
						cvy = 0;
						vy = 0;
					}
					if (hitUDLR[2] && !hitUDLR[3] && vx < 0)
					{
						cvx = -cvx;
						vx = cvx;
					}
					if (hitUDLR[3] && !hitUDLR[2] && vx > 0)
					{
						cvx = -cvx;
						vx = cvx;
					}
					break;
				case 1:
					if ((hitUDLR[0] || gate[1]) && vy < 0)
					{
						cvy = 4.5f;
						vy = cvy;
					}
					if (hitUDLR[1] && !hitUDLR[0] && vy > 0)
					{
						cvy = 0;
						vy = 0;
					}
					if (hitUDLR[2] && !hitUDLR[3] && vx < 0)
					{
						cvx = -cvx;
						vx = cvx;
					}
					if (hitUDLR[3] && !hitUDLR[2] && vx > 0)
					{
						cvx = -cvx;
						vx = cvx;
					}
					break;
				// These kinds stop horizontally on any left hit, or on a right hit while moving.
				// Their vertical speed is left untouched.
				case 23:
				case 24:
				case 28:
					if (hitUDLR[2] || (hitUDLR[3] && vx != 0))
					{
						cvx = 0;
						vx = 0;
					}
					break;
				case 25:
					if (hitUDLR[2] || hitUDLR[3])
					{
						if (vx != 0)
						{
							cvx = 0;
							vx = 0;
						}
					}
					if ((hitUDLR[0] || gate[1]) && vy < 0)
					{
						// Int Random.Range excludes its maximum, so cvy is 12 to 26 divided by 4,
						// giving 3.0 to 6.5 in steps of 0.25.
						cvy = Random.Range(12,27) / 4f;
						vy = cvy;
					}
					break;
				case 29:
					if (hitUDLR[2] || (hitUDLR[3] && vx != 0))
					{
						cvx = 0;
						vx = 0;
					}
					if ((hitUDLR[0] || gate[1]) && vy < 0)
					{
						cvy = 0;
						vy = 0;
					}
					break;
				case 30:
					if ((hitUDLR[0] || gate[1]) && vy < 0)
					{
						// Only the returned cvy becomes -10; vy is 0, so the box keeps its height
						// this frame.
						cvy = -10f;
						vy = 0;
					}
					break;
			}
		}
		//めも4と5は壁でも速度取得のみ
		chkx += vx;
		chky += vy;
		return (new Vector4(chkx - px, chky - py, cvx, cvy));
	}
}
