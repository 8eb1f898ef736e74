/*
 * Runs every enemy, moving lift, drink pickup, boss, boss part, projectile and hit effect in the
 * stage from one component, choosing the behaviour by the kind number enn that EBorn stores. EBorn
 * must run first: it caches the sprite renderer, collider and scene objects, sizes the collider
 * and resets all state. Each unpaused frame, Update calls the kind's behaviour method, culls the
 * object once it strays out of range, and maps its pixel position to world space. Each behaviour
 * sets itself up on its first frame (ent == 0) and then moves by the carried velocity encvx/encvy,
 * many of them through Game_SpHitBG. The trigger callbacks read and write static state in
 * Game_MyCtrl and Game_WarpJudge to hurt or heal the player, carry the player on lifts and apply
 * shot damage to enemies.
 */
using UnityEngine;
using System;

public class Game_EnemyCtrl : MonoBehaviour
{
	/// <summary>
	/// enid is the spawn slot cleared in DestroyEnemy, or -1 for objects spawned at run time; enn
	/// is the kind number that selects the behaviour, collider and hit rules.
	/// </summary>
	private int enid, enn;
	/// <summary>
	/// Positions are in pixels with y increasing upward. envx/envy is this frame's displacement,
	/// rebuilt from zero in every behaviour. encvx/encvy is the velocity carried between frames.
	/// </summary>
	private float enx, eny, envx, envy, encvx, encvy;
	/// <summary>
	/// Set when a boss is killed (or passed in by EBorn). Behaviours switch to their falling or
	/// death animation, and hits are ignored.
	/// </summary>
	private bool endie;
	/// <summary>
	/// Frame counter since spawn. It only advances on frames where the behaviour ran, so ent == 0
	/// marks exactly the first behaviour call.
	/// </summary>
	private int ent;
	private float enlife;
	/// <summary>
	/// Remaining invincibility frames after a hit. While it is positive, ordinary enemies freeze
	/// and the sprite blinks.
	/// </summary>
	private int enmutd;
	/// <summary>
	/// Parent object given to EBorn; Boss2A and Boss2B follow it and destroy themselves once it is
	/// gone.
	/// </summary>
	private GameObject enp;
	/// <summary>
	/// anit is the animation frame counter and anic the chosen sprite index. px, py, w, h are
	/// integer copies of the collider offset and size, refreshed at the top of every Update.
	/// </summary>
	private int anic, anit, px, py, w, h;
	public Sprite[] Hikki_Chr;
	public Sprite[] JienJ_Chr, JienF_Chr, Matanki_Chr, Maraler_Chr, Youkanman_Chr;
	public Sprite[] Lift_Chr, Drink_Chr;
	public Sprite[] Boss1_Chr, Boss2_Chr, Boss3_Chr, Boss4_Chr, Boss2A_Chr, Boss2B_Chr;
	public Sprite[] Shot_Chr, CopyRay_Chr, Bullet_Chr, Laser_Chr, Nori_Chr, Sword_Chr, ShockW_Chr, Clash_Chr;
	/// <summary>
	/// Vector4 returned by Game_SpHitBG.SpHitBG: x and y are the new position, z and w the new
	/// carried velocity.
	/// </summary>
	private Vector4 shb;
	/// <summary>
	/// enhitt[0]: 1 means touching the player hurts or heals; 2 means the object acts as a lift; 0
	/// means neither. enhitt[1] non-zero means shots 23 and 24 can damage this object.
	/// </summary>
	private int[] enhitt = new int[2];
	/// <summary>
	/// Per-kind scratch state. ena[0] holds EBorn's act0 (direction or variant), while bosses use
	/// ena[1] as the attack state and ena[2] as its countdown.
	/// </summary>
	private float[] ena = new float[5];
	GameObject myOB;
	SpriteRenderer enSR;
	BoxCollider2D enBC;
	Game_EnemyBorn enpEB;
	Game_WarpJudge bgWJ;
	SoundManager soundM;

	/// <summary>
	/// Does nothing unless the game is running (gamef == 1) and not paused, so all timers,
	/// including invincibility, stop during a pause.
	/// </summary>
	void Update ()
	{
		if (Game_WarpJudge.gamef == 1) {
			// The collider values are truncated to ints each frame, so size changes made by Boss3
			// or Laser reach the next frame through enBC.
			px = (int)enBC.offset.x;
			py = (int)enBC.offset.y;
			w = (int)enBC.size.x;
			h = (int)enBC.size.y;
			if (Game_WarpJudge.pausef == false) {
				// Ordinary kinds are frozen while enmutd > 0. Bosses 17–20 keep acting through
				// their longer invincibility.
				if (enmutd <= 0 || (17 <= enn && enn < 21)) {
					switch (enn) {
					case 0:
						Hikki ();
						break;
					case 1:
						JienJ ();
						break;
					case 2:
						JienF ();
						break;
					case 3:
						Matanki ();
						break;
					case 4:
						Maraler ();
						break;
					case 5:
						Youkanman ();
						break;
					case 6:
					case 7:
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
						LiftL ();
						break;
					case 14:
						LiftF ();
						break;
					case 15:
					case 16:
						Drink ();
						break;
					case 17:
						Boss1 ();
						break;
					case 18:
						Boss2 ();
						break;
					case 19:
						Boss3 ();
						break;
					case 20:
						Boss4 ();
						break;
					case 21:
						Boss2A ();
						break;
					case 22:
						Boss2B ();
						break;
					case 23:
						Shot ();
						break;
					case 24:
						CopyRay ();
						break;
					case 25:
						Bullet ();
						break;
					case 26:
						Laser ();
						break;
					case 27:
						Nori ();
						break;
					case 28:
						Sword ();
						break;
					case 29:
						ShockW ();
						break;
					case 30:
						Bomb ();
						break;
					case 31:
					case 32:
						Clash ();
						break;
					}
				}
				// Walking enemies, drinks, dead bosses and dying boss parts are culled with a
				// 12-tile (192 px) margin around a 25x15-tile view. For example, with scrx = 0,
				// enx = -200 is below -192 and is destroyed. Lifts and living bosses are never
				// culled here.
				if (enn < 6 || (15 <= enn && enn < 17 || (17 <= enn && enn < 21 && endie) || (21 <= enn && enn < 23 && endie))) {
					// The offsets are measured from the scroll origin Game_FieldScrl.scrx/scry, so
					// the check follows the camera.
					if (enx - Game_FieldScrl.scrx < -12f * 16 || (25f + 12f) * 16 < enx - Game_FieldScrl.scrx || eny - Game_FieldScrl.scry < -12f * 16 || (15f + 12f) * 16 < eny - Game_FieldScrl.scry) {
						DestroyEnemy ();
					}
				} else if (23 <= enn && enn < 25) {
					// Shots 23 and 24 get only a 3-tile (48 px) margin, so they vanish soon after
					// leaving the view.
					if (enx - Game_FieldScrl.scrx < -3f * 16 || (25f + 3f) * 16 < enx - Game_FieldScrl.scrx || eny - Game_FieldScrl.scry < -3f * 16 || (15f + 3f) * 16 < eny - Game_FieldScrl.scry) {
						DestroyEnemy ();
					}
				} else if (25 <= enn) {
					// Enemy projectiles (25 and above) are culled against the whole field, one
					// tile past each edge, not against the view.
					if (enx < -16 || (Game_StageInit.fldw + 1) * 16 < enx || eny < -16 || (Game_StageInit.fldh + 1) * 16 < eny) {
						DestroyEnemy ();
					}
				}
				// Maps pixels to world units at 0.01 per pixel, with pixel (200,120) of the view
				// at the world origin. For example, enx = 250 with scrx = 0 gives x = 0.5. This
				// still runs after DestroyEnemy, because Unity's Destroy takes effect only at the
				// end of the frame.
				transform.position = new Vector3 ((enx - Game_FieldScrl.scrx - 200f) * 0.01f, (eny - Game_FieldScrl.scry - 120f) * 0.01f, 0f);
				// Uses the same condition as the dispatch above, so ent counts only behaviour
				// frames.
				if (enmutd <= 0 || (17 <= enn && enn < 21)) {
					ent++;
				}
				if (enmutd > 0) {
					enmutd--;
					// After the decrement, even counts draw the sprite opaque and odd counts draw
					// it fully transparent. The blink therefore ends opaque when enmutd reaches 0.
					if (Mathf.Abs (enmutd) % 2 == 0) {
						enSR.color = new Color (1f, 1f, 1f, 1f);
					} else {
						enSR.color = new Color (1f, 1f, 1f, 0f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Walker with life 1. It starts moving 1 px/frame toward the player's side and swaps between
	/// two sprites every 20 frames.
	/// </summary>
	void Hikki ()
	{
		if (ent == 0) {
			enlife = 1f;
			if (enx <= Game_MyCtrl.myx) {
				encvx = 1f;
				encvy = 0f;
			} else {
				encvx = -1f;
				encvy = 0f;
			}
		}
		// The displacement is rebuilt each frame, so the frame's move equals the carried velocity.
		envx = 0f;
		envy = 0f;
		anit = (anit + 1) % 40;
		if (anit < 20) {
			anic = 0;
		} else {
			anic = 1;
		}
		enSR.sprite = Hikki_Chr [anic];
		if (0 <= encvx) {
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		if (endie == false) {
			// Gravity of 0.25 px/frame², with the fall speed clamped at 6.5 px/frame.
			encvy = encvy - 0.25f;
			if (encvy < -6.5f) {
				encvy = -6.5f;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			// Passes position, collider box, displacement and velocity to SpHitBG. The returned
			// values replace all four, so any stop or bounce comes from its result.
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}

	/// <summary>
	/// Like Hikki, but it can turn toward the player again while moving upward fast.
	/// </summary>
	void JienJ ()
	{
		if (ent == 0) {
			enlife = 1f;
			if (enx <= Game_MyCtrl.myx) {
				encvx = 1f;
				encvy = 0f;
			} else {
				encvx = -1f;
				encvy = 0f;
			}
			enSR.sprite = JienJ_Chr [0];
		}
		envx = 0f;
		envy = 0f;
		if (0 <= encvx) {
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		if (endie == false) {
			// Gravity in this method only lowers encvy, so this re-aim runs only when SpHitBG has
			// returned a vertical velocity of at least 4.5.
			if (encvy >= 18f/4f) {
				if (enx <= Game_MyCtrl.myx) {
					encvx = 1f;
				} else {
					encvx = -1f;
				}
			}
			encvy = encvy - 0.25f;
			if (encvy < -26f/4f) {
				encvy = -26f/4f;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}

	/// <summary>
	/// Flyer with life 1. It keeps a fixed diagonal chosen at spawn (±1.5 horizontal, ±0.5 vertical
	/// toward the player) and never turns.
	/// </summary>
	void JienF ()
	{
		if (ent == 0) {
			enlife = 1f;
			if (enx <= Game_MyCtrl.myx) {
				encvx = 1.5f;
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				encvx = -1.5f;
				enSR.flipX = true;
				enSR.flipY = false;
			}
			if (eny <= Game_MyCtrl.myy) {
				encvy = 0.5f;
			} else {
				encvy = -0.5f;
			}
			enSR.sprite = JienF_Chr [0];
		}
		envx = 0f;
		envy = 0f;
		// Moves freely without SpHitBG, so walls do not stop it; it leaves only through the view
		// cull.
		if (endie == false) {
			envx = envx + encvx;
			envy = envy + encvy;
			enx += envx;
			eny += envy;
		}
	}

	/// <summary>
	/// Walker that starts at 0.25 px/frame and speeds up by 1/32 each frame up to 3.5. From 0.25
	/// that takes 104 frames.
	/// </summary>
	void Matanki ()
	{
		if (ent == 0) {
			enlife = 1f;
			if (enx <= Game_MyCtrl.myx) {
				encvx = 0.25f;
				encvy = 0f;
			} else {
				encvx = -0.25f;
				encvy = 0f;
			}
			enSR.sprite = Matanki_Chr [0];
		}
		envx = 0f;
		envy = 0f;
		if (0 <= encvx) {
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		if (endie == false) {
			// Keeps the current direction while raising the speed. Unity's Mathf.Sign returns 1
			// for 0, so a zero velocity from SpHitBG restarts it rightward.
			encvx = Mathf.Sign (encvx) * Mathf.Min (Mathf.Abs (encvx) + 1f/32, 3.5f);
			encvy = encvy - 0.25f;
			if (encvy < -26f/4f) {
				encvy = -26f/4f;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}

	/// <summary>
	/// Faster walker (1.5 px/frame) with a 20-frame, two-sprite walk cycle.
	/// </summary>
	void Maraler ()
	{
		if (ent == 0) {
			enlife = 1f;
			if (enx <= Game_MyCtrl.myx) {
				encvx = 1.5f;
				encvy = 0f;
			} else {
				encvx = -1.5f;
				encvy = 0f;
			}
		}
		envx = 0f;
		envy = 0f;
		anit = (anit + 1) % 20;
		if (anit < 10) {
			anic = 0;
		} else {
			anic = 1;
		}
		enSR.sprite = Maraler_Chr [anic];
		if (0 <= encvx) {
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		if (endie == false) {
			encvy = encvy - 0.25f;
			if (encvy < -26f/4f) {
				encvy = -26f/4f;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}

	/// <summary>
	/// Slow, tougher walker: life 3, speed 0.75, and a 40-frame cycle showing sprite 0 for 30
	/// frames and sprite 1 for 10.
	/// </summary>
	void Youkanman ()
	{
		if (ent == 0) {
			enlife = 3f;
			if (enx <= Game_MyCtrl.myx) {
				encvx = 0.75f;
				encvy = 0f;
			} else {
				encvx = -0.75f;
				encvy = 0f;
			}
		}
		envx = 0f;
		envy = 0f;
		anit = (anit + 1) % 40;
		if (anit < 30) {
			anic = 0;
		} else {
			anic = 1;
		}
		enSR.sprite = Youkanman_Chr [anic];
		if (0 <= encvx) {
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		if (endie == false) {
			encvy = encvy - 0.25f;
			if (encvy < -26f/4f) {
				encvy = -26f/4f;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}

	/// <summary>
	/// Moving platform for kinds 6–13. Each kind sets one of eight directions at 1 px/frame (6 up,
	/// then clockwise to 13 up-left), and the sign flips over a 300-frame cycle.
	/// </summary>
	void LiftL ()
	{
		if (ent == 0) {
			ena [0] = 1f;
			enSR.sprite = Lift_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			// Moves forward for ent%300 in 0–74, backward for 75–224, and forward again for
			// 225–299. Along the axis it reaches +75 px, swings to -75 px and returns to the
			// start, so the path repeats in place.
			if (75 <= ent % 300 && ent % 300 < 225) {
				ena [0] = -1f;
			} else {
				ena [0] = 1f;
			}
			// Only the lift kinds 6–13 reach this method, so every kind here gets a direction.
			switch (enn) {
			case 6:
				encvx = 0f;
				encvy = ena [0];
				break;
			case 7:
				encvx = ena [0];
				encvy = ena [0];
				break;
			case 8:
				encvx = ena [0];
				encvy = 0f;
				break;
			case 9:
				encvx = ena [0];
				encvy = -ena [0];
				break;
			case 10:
				encvx = 0f;
				encvy = -ena [0];
				break;
			case 11:
				encvx = -ena [0];
				encvy = -ena [0];
				break;
			case 12:
				encvx = -ena [0];
				encvy = 0f;
				break;
			case 13:
				encvx = -ena [0];
				encvy = ena [0];
				break;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			enx += envx;
			eny += envy;
		}
	}

	/// <summary>
	/// Platform that stays still until the player rides it (Game_MyCtrl.mylift is this object),
	/// then sinks 3 px/frame.
	/// </summary>
	void LiftF ()
	{
		if (ent == 0) {
			encvx = 0f;
			encvy = 0f;
			enSR.sprite = Lift_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			encvx = 0f;
			if (Game_MyCtrl.mylift == gameObject) {
				encvy = -3f;
			} else {
				encvy = 0f;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			enx += envx;
			eny += envy;
		}
	}

	/// <summary>
	/// Static pickup. Kinds 15 and 16 pick sprites 0 and 1, and their effect on the player is
	/// applied in OnTriggerStay2D.
	/// </summary>
	void Drink ()
	{
		if (ent == 0) {
			enSR.sprite = Drink_Chr [enn - 15];
			enSR.flipX = false;
			enSR.flipY = false;
		}
	}

	/// <summary>
	/// First boss, with life 20, registered with Game_WarpJudge as boss 0. It flies across the
	/// field along one of three random rows and falls away once dead.
	/// </summary>
	void Boss1 ()
	{
		if (ent == 0) {
			enlife = 20f;
			bgWJ.OnBoss (0, gameObject, 20f);
			// Overrides EBorn's position and starts just past the left edge. w is an int, so w / 2
			// truncates (86 → 43).
			enx = -2f * 16 - w / 2;
			// Picks row fldh-22, fldh-34 or fldh-46 in tiles and converts to pixels.
			eny = (Game_StageInit.fldh - (UnityEngine.Random.Range (0, 3) * 12 + 22)) * 16;
			encvx = 1f;
			encvy = 0f;
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			anit = (anit + 1) % 8;
			if (anit < 4) {
				anic = 0;
			} else {
				anic = 1;
			}
			enSR.sprite = Boss1_Chr [anic];
			if (0 <= encvx) {
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				enSR.flipX = true;
				enSR.flipY = false;
			}
		} else {
			anic = 2;
			enSR.sprite = Boss1_Chr [anic];
			if (0 <= encvx) {
				enSR.flipX = true;
				enSR.flipY = false;
			} else {
				enSR.flipX = false;
				enSR.flipY = false;
			}
		}
		if (endie == false) {
			// When the boss passes two tiles plus half its width beyond either field edge, it
			// takes a new random row and reverses. The spawn point equals the left limit exactly,
			// so it is not flipped on its first frame.
			if (enx < -2 * 16 - w / 2 || (Game_StageInit.fldw + 2) * 16f + w / 2 < enx) {
				eny = (Game_StageInit.fldh - (UnityEngine.Random.Range (0, 3) * 12 + 22)) * 16;
				encvx = -encvx;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			enx += envx;
			eny += envy;
		} else {
			// Falls with gravity of 1/16 px/frame², starting from the velocity set at death in
			// OnTriggerStay2D.
			encvy = encvy - 1f/16;
			envx = envx + encvx;
			envy = envy + encvy;
			enx += envx;
			eny += envy;
		}
	}

	/// <summary>
	/// Second boss, life 20, boss 0-based index 1. It does not move while alive, and its attacks
	/// come from the Boss2A part it spawns.
	/// </summary>
	void Boss2 ()
	{
		if (ent == 0) {
			enlife = 20f;
			bgWJ.OnBoss (1, gameObject, 20f);
			// Spawns kind 21 (Boss2A) 11 px left and 4 px below with this object as parent. Boss2A
			// uses the same offset to follow the body after death.
			enpEB.EnemyBorn (-1, 21, enx - 11f, eny - 4f, false, 0f, 0f, gameObject);
			enSR.sortingOrder = 199;
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			anic = 0;
		} else {
			anic = 1;
		}
		enSR.sprite = Boss2_Chr [anic];
		// Only a dead Boss2 moves, falling under gravity of 1/16 from the velocity given at death.
		if (endie == true) {
			encvy = encvy - 1f/16;
			envx = envx + encvx;
			envy = envy + encvy;
			enx += envx;
			eny += envy;
		}
	}

	/// <summary>
	/// Third boss, life 20. ena[1] is the state (0 chase, 1 throw, 2 jump, 3/4 dash) and ena[2] the
	/// countdown that drives it.
	/// </summary>
	void Boss3 ()
	{
		if (ent == 0) {
			enlife = 20f;
			bgWJ.OnBoss (2, gameObject, 20f);
			encvx = 0f;
			encvy = 0f;
			ena [1] = 0f;
			// Chase time of 121–181 frames: Range(0, 61) returns 0–60.
			ena [2] = UnityEngine.Random.Range (0, 15 * 4 + 1) + 30 * 4 + 1;
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			// The sprite depends on the state. In states 3 and 4 the timer value 3 marks the fast
			// dash, which uses the two-frame sprites 6 and 7.
			switch ((int)ena [1]) {
			case 0:
				anit = (anit + 1) % 20;
				if (anit < 10) {
					anic = 0;
				} else {
					anic = 1;
				}
				enSR.sprite = Boss3_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				} else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
			case 1:
				if (ena [2] > 30f) {
					anic = 2;
				} else {
					anic = 3;
				}
				enSR.sprite = Boss3_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				} else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
			case 2:
				anic = 4;
				enSR.sprite = Boss3_Chr [anic];
				if (encvx == 0f) {
					if (enx <= Game_MyCtrl.myx) {
						enSR.flipX = false;
						enSR.flipY = false;
					} else {
						enSR.flipX = true;
						enSR.flipY = false;
					}
				} else {
					if (0f < encvx) {
						enSR.flipX = false;
						enSR.flipY = false;
					} else {
						enSR.flipX = true;
						enSR.flipY = false;
					}
				}
				break;
			case 3:
			case 4:
				if (ena [2] == 3) {
					anit = (anit + 1) % 8;
					if (anit < 4) {
						anic = 6;
					} else {
						anic = 7;
					}
				} else {
					anic = 4;
				}
				enSR.sprite = Boss3_Chr [anic];
				if (ena [1] == 3) {
					enSR.flipX = false;
					enSR.flipY = false;
				} else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
				break;
			}
		} else {
			anic = 5;
			enSR.sprite = Boss3_Chr [anic];
			if (0 <= encvx) {
				enSR.flipX = true;
				enSR.flipY = false;
			} else {
				enSR.flipX = false;
				enSR.flipY = false;
			}
		}
		if (endie == false) {
			// The state machine runs after the sprite choice, so a state change shows its sprite
			// only from the next frame.
			switch ((int)ena [1]) {
			case 0:
				ena [2]--;
				if (ena [2] > 0f) {
					if (enx <= Game_MyCtrl.myx) {
						encvx = Mathf.Min (encvx + 1f/16, 2f);
					} else {
						encvx = Mathf.Max (encvx - 1f/16, -2f);
					}
				} else if (ena [2] == 0f) {
					// When the chase timer hits 0, one of three attacks is chosen with equal odds.
					// The dash goes toward the left (state 3) when the boss is left of the field
					// centre, and toward the right (state 4) otherwise.
					int selb = UnityEngine.Random.Range (0, 3);
					switch (selb) {
					case 0:
						ena [1] = 1f;
						ena [2] = 41f;
						break;
					case 1:
						ena [1] = 2f;
						ena [2] = 13f;
						break;
					case 2:
						if (Game_StageInit.fldw / 2 * 16 <= enx) {
							ena [1] = 4f;
						} else {
							ena [1] = 3f;
						}
						ena [2] = 6f;
						break;
					}
				}

				break;
			case 1:
				ena [2]--;
				// With the timer starting at 41, the boss stands for frames 40–31. At 30 it throws
				// three kind-27 projectiles (act0 0, 1, 2) in one frame, then waits until 0 and
				// returns to chasing.
				if (ena [2] > 30f) {
					encvx = 0f;
				} else if (ena [2] > 29f) {
					soundM.sePlay (14, 0.75f);
					enpEB.EnemyBorn (-1, 27, enx, eny, false, 0f, 0, null);
					enpEB.EnemyBorn (-1, 27, enx, eny, false, 1f, 0, null);
					enpEB.EnemyBorn (-1, 27, enx, eny, false, 2f, 0, null);
				} else if (ena [2] > 0f) {
				} else if (ena [2] == 0f) {
					ena [1] = 0f;
					ena [2] = UnityEngine.Random.Range (0, 15 * 4 + 1) + 30 * 4 + 1;
				}
				break;
			case 2:
				if (ena [2] > 2f) {
					ena [2]--;
					encvx = 0f;
					encvy = 0f;
				} else if (ena [2] > 1f) {
					ena [2] = 1f;
					if (enx <= Game_MyCtrl.myx) {
						encvx = 2f;
					} else {
						encvx = -2f;
					}
					encvy = -6.125f;
				} else if (ena [2] > 0f) {
					encvy += 0.125f;
					if (encvy >= 6.125f) {
						ena [2] = 0f;
					}
				} else if (ena [2] == 0f) {
					encvx = 0f;
					encvy = 0f;
					ena [1] = 0f;
					ena [2] = UnityEngine.Random.Range (0, 15 * 4 + 1) + 30 * 4 + 1;
				}
				break;
			case 3:
			case 4:
				// Phase 6: run at 3.5 px/frame until 10 tiles past the field centre on the dash
				// side.
				if (ena [2] > 5f) {
					if (ena [1] == 3f) {
						encvx = -14f/4;
						if (enx < (Game_StageInit.fldw / 2 - 10) * 16) {
							ena [2] = 5f;
						}
					} else {
						encvx = 14f/4;
						if (enx > (Game_StageInit.fldw / 2 + 10) * 16) {
							ena [2] = 5f;
						}
					}
				} else if (ena [2] > 4f) {
					// Phase 5, one frame: set a reverse-sweep velocity with a vertical component
					// of -2.5.
					ena [2] = 4f;
					if (ena [1] == 3f) {
						encvx = -14f/4;
					} else {
						encvx = 14f/4;
					}
					encvy = -10f/4;
				} else if (ena [2] > 3f) {
					// Phase 4: the horizontal velocity swings by 0.125 per frame from -3.5 to +3.5
					// (56 frames). Then a sound plays and the collider widens to 30x14 for the
					// charge.
					if (ena [1] == 3f) {
						encvx += 0.125f;
						if (encvx >= 3.5f) {
							soundM.sePlay (15, 0.75f);
							ena [2] = 3f;
							w = 30;
							h = 14;
							enBC.size = new Vector2 (w, h);
						}
					} else {
						encvx -= 0.125f;
						if (encvx <= -3.5f) {
							soundM.sePlay (15, 0.75f);
							ena [2] = 3f;
							w = 30;
							h = 14;
							enBC.size = new Vector2 (w, h);
						}
					}
				} else if (ena [2] > 2f) {
					// Phase 3: charge at 7.5 px/frame to 10 tiles past the centre on the far side,
					// then restore the 14x22 collider.
					if (ena [1] == 3f) {
						encvx = 30f/4;
						if (enx > (Game_StageInit.fldw / 2 + 10) * 16) {
							ena [2] = 2f;
							w = 14;
							h = 22;
							enBC.size = new Vector2 (w, h);
						}
					} else {
						encvx = -30f/4;
						if (enx < (Game_StageInit.fldw / 2 - 10) * 16) {
							ena [2] = 2f;
							w = 14;
							h = 22;
							enBC.size = new Vector2 (w, h);
						}
					}
					encvy = 0f;
				} else if (ena [2] > 1f) {
					// Phase 2, one frame: mirror of phase 5 with vertical +2.5. The 56 frames at
					// -2.5 and the 56 at +2.5 cancel, so height is restored.
					ena [2] = 1f;
					if (ena [1] == 3f) {
						encvx = 14f/4;
					} else {
						encvx = -14f/4;
					}
					encvy = 10f/4;

				} else if (ena [2] > 0f) {
					// Phase 1: swing the horizontal velocity back over 56 frames. Phase 0 then
					// stops the boss and restarts the chase timer.
					if (ena [1] == 3f) {
						encvx -= 0.125f;
						if (encvx <= -3.5f) {
							ena [2] = 0f;
						}
					} else {
						encvx += 0.125f;
						if (encvx >= 3.5f) {
							ena [2] = 0f;
						}
					}
				} else if (ena [2] == 0f) {
					encvx = 0f;
					encvy = 0f;
					ena [1] = 0f;
					ena [2] = UnityEngine.Random.Range (0, 15 * 4 + 1) + 30 * 4 + 1;
				}
				break;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			enx += envx;
			eny += envy;
		} else {
			// When dead, it spins 12° per frame against its horizontal direction and falls with
			// gravity of 0.125.
			transform.Rotate (new Vector3 (0f, 0f, 720f/60 * -Mathf.Sign (encvx)));
			encvy = encvy - 0.125f;
			envx = envx + encvx;
			envy = envy + encvy;
			enx += envx;
			eny += envy;
		}
	}

	/// <summary>
	/// Final boss: life 40, boss index 3, and it starts its own music on the first frame. ena[1] is
	/// the state (0 idle, 1 chase, 2–6 jump attacks) and ena[2] the countdown.
	/// </summary>
	void Boss4 ()
	{
		if (ent == 0) {
			enlife = 40f;
			bgWJ.OnBoss (3, gameObject, 40f);
			encvx = 0f;
			encvy = 0f;
			ena [1] = 0f;
			// Idles for 61 frames before its first chase.
			ena [2] = 15 * 4 + 1;
			soundM.bgmPlay (5, 0.5f);
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			// The sprite depends on state and vertical speed. States 4, 5 and the first jump of
			// state 6 face opposite to the direction of travel and swap the rising and falling
			// sprites.
			if (ena [1] == 0f) {
				if (encvy == 0f) {
					anic = 0;
				} else if (encvy > 0f) {
					anic = 4;
				} else {
					anic = 5;
				}
				enSR.sprite = Boss4_Chr [anic];
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				} else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
			} else if (ena [1] == 1f) {
				anit = (anit + 1) % 32;
				if (anit < 8) {
					anic = 1;
				} else if (anit < 16) {
					anic = 2;
				} else if (anit < 24) {
					anic = 3;
				} else {
					anic = 2;
				}
				enSR.sprite = Boss4_Chr [anic];
				if (0f <= encvx) {
					enSR.flipX = false;
					enSR.flipY = false;
				} else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
			} else if ((ena [1] == 2f || ena [1] == 3f) || (ena [1] == 6f && ena [2] <= 22f)) {
				if (((ena [1] == 2f || ena [1] == 6f) && ena [2] <= 20f)) {
					anit = (anit + 1) % 32;
					if (ena [2] > 15f) {
						anic = 6;
					} else if (ena [2] > 10f) {
						anic = 7;
					} else {
						anic = 8;
					}
					enSR.sprite = Boss4_Chr [anic];
					if (enx <= Game_MyCtrl.myx) {
						enSR.flipX = false;
						enSR.flipY = false;
					} else {
						enSR.flipX = true;
						enSR.flipY = false;
					}
				} else {
					if (ena [1] == 3f && encvy == 0f) {
						if (ena [2] > 1f) {
							anic = 9;
						} else {
							anic = 0;
						}
					} else if (encvy > 0f) {
						anic = 4;
					} else {
						anic = 5;
					}
					enSR.sprite = Boss4_Chr [anic];
					if (0f < encvx) {
						enSR.flipX = false;
						enSR.flipY = false;
					} else {
						enSR.flipX = true;
						enSR.flipY = false;
					}
				}
			} else if ((ena [1] == 4f || ena [1] == 5f) || (ena [1] == 6f && ena [2] > 22f)) {
				if (((ena [1] == 4f || ena [1] == 6f) && ena [2] <= 20f)) {
					anit = (anit + 1) % 32;
					if (ena [2] > 15f) {
						anic = 6;
					} else if (ena [2] > 10f) {
						anic = 7;
					} else {
						anic = 8;
					}
					enSR.sprite = Boss4_Chr [anic];
					if (enx <= Game_MyCtrl.myx) {
						enSR.flipX = false;
						enSR.flipY = false;
					} else {
						enSR.flipX = true;
						enSR.flipY = false;
					}
				} else {
					if (ena [1] == 5f && encvy == 0f) {
						if (ena [2] > 1f) {
							anic = 9;
						} else {
							anic = 0;
						}
					} else if (encvy > 0f) {
						anic = 5;
					} else {
						anic = 4;
					}
					enSR.sprite = Boss4_Chr [anic];
					if (0f < encvx) {
						enSR.flipX = true;
						enSR.flipY = false;
					} else {
						enSR.flipX = false;
						enSR.flipY = false;
					}
				}
			}
		} else {
			anic = 10;
			enSR.sprite = Boss4_Chr [anic];
			if (0 <= encvx) {
				enSR.flipX = true;
				enSR.flipY = false;
			} else {
				enSR.flipX = false;
				enSR.flipY = false;
			}
		}
		if (endie == false) {
			// Each state applies gravity of 0.125 with the fall clamped at 6.5 (0.125 × 52) before
			// the SpHitBG move.
			switch ((int)ena [1]) {
			case 0:
				ena [2]--;
				if (ena [2] > 0f) {
					encvx = 0f;
				} else if (ena [2] == 0f) {
					ena [1] = 1f;
					// The chase lasts 121–301 frames at 3 px/frame toward the player.
					ena [2] = UnityEngine.Random.Range (0, 45 * 4 + 1) + 30 * 4 + 1;
					if (enx <= Game_MyCtrl.myx) {
						encvx = 3f;
					} else {
						encvx = -3f;
					}
				}
				encvy = encvy - 0.125f;
				if (encvy < -0.125f * 52) {
					encvy = -0.125f * 52;
				}
				break;
			case 1:
				ena [2]--;
				if (ena [2] > 0f) {
					// Turns only when the player is more than 96 px (six tiles) away, so within
					// that band the boss keeps its direction.
					if (Game_MyCtrl.myx - enx <= -12f * 16f/2) {
						encvx = -3f;
					} else if (Game_MyCtrl.myx - enx > 12f * 16f/2) {
						encvx = 3f;
					}
				} else if (ena [2] == 0f) {
					// Five jump attacks, each equally likely: 2 and 3 jump forward, 4 and 5 jump
					// backward, and 6 jumps back and then forward. 4.125 and 4.625 are 33 and 37
					// eighths.
					int selb = UnityEngine.Random.Range (0, 5);
					soundM.sePlay (4, 0.75f);
					switch (selb) {
					case 0:
						ena [1] = 2f;
						ena [2] = 22f;
						encvx = Mathf.Sign (encvx) * 3f;
						encvy = 0.125f * 33;
						break;
					case 1:
						ena [1] = 3f;
						ena [2] = 32f;
						encvx = Mathf.Sign (encvx) * 2f;
						encvy = 0.125f * 37;
						break;
					case 2:
						ena [1] = 4f;
						ena [2] = 22f;
						encvx = Mathf.Sign (encvx) * -1.5f;
						encvy = 0.125f * 33;
						break;
					case 3:
						ena [1] = 5f;
						ena [2] = 32f;
						encvx = Mathf.Sign (encvx) * -1f;
						encvy = 0.125f * 37;
						break;
					case 4:
						ena [1] = 6f;
						ena [2] = 23f;
						encvx = Mathf.Sign (encvx) * -1.5f;
						encvy = 0.125f * 33;
						break;
					}
				}
				encvy = encvy - 0.125f;
				if (encvy < -0.125f * 52) {
					encvy = -0.125f * 52;
				}
				break;
			case 2:
			case 4:
			case 6:
				// While the timer is above 20, it counts down only on frames where encvy is 0
				// after the SpHitBG move. Only state 6, starting at 23, reaches 22 this way and
				// jumps again with the direction reversed.
				if (ena [2] > 20f) {
					if (encvy == 0f) {
						ena [2]--;
						if (ena [2] == 22f) {
							soundM.sePlay (4, 0.75f);
							encvx = -Mathf.Sign (encvx) * 3f;
							encvy = 0.125f * 33;
						}
					}
				} else if (ena [2] > 0f) {
					// From 20 down to 1, the boss stands still. At 10 it throws a Sword (kind 28)
					// toward the player, plus two faster and slower swords once its life is 10 or
					// less.
					ena [2]--;
					encvx = 0f;
					if (ena [2] == 10f) {
						soundM.sePlay (16, 0.75f);
						if (enx <= Game_MyCtrl.myx) {
							enpEB.EnemyBorn (-1, 28, enx + 10, eny, false, 0f, 0f, null);
							if (enlife <= 10f) {
								enpEB.EnemyBorn (-1, 28, enx + 10, eny, false, 2f, 0f, null);
								enpEB.EnemyBorn (-1, 28, enx + 10, eny, false, 4f, 0f, null);
							}
						} else {
							enpEB.EnemyBorn (-1, 28, enx - 10, eny, false, 1f, 0f, null);
							if (enlife <= 10f) {
								enpEB.EnemyBorn (-1, 28, enx - 10, eny, false, 3f, 0f, null);
								enpEB.EnemyBorn (-1, 28, enx - 10, eny, false, 5f, 0f, null);
							}
						}
					}
				} else if (ena [2] == 0f) {
					ena [1] = 0f;
					// Idles 31–61 frames before the next chase.
					ena [2] = UnityEngine.Random.Range (0, 31) + 31;
				}
				encvy = encvy - 0.125f;
				if (encvy < -0.125f * 52) {
					encvy = -0.125f * 52;
				}
				break;
			case 3:
			case 5:
				// Like states 2, 4 and 6, the timer only advances on frames where encvy is 0.
				// Other frames just apply gravity.
				if (ena [2] > 0f) {
					if (encvy == 0f) {
						if (ena [2] > 1f) {
							ena [2]--;
							// The timer starts at 32, so this runs for exactly one landed frame
							// (31) and fires three Bombs with act0 1–3, plus 0 and 4 at low life.
							if (ena [2] > 30f) {
								soundM.sePlay (17, 0.75f);
								// Keeps the sign of the direction at a speed of only 1/32, so the
								// facing check in the sprite logic is preserved while the boss is
								// almost still.
								encvx = UnityEngine.Mathf.Sign (encvx) / 32;
								enpEB.EnemyBorn (-1, 30, enx, eny, false, 1f, 0f, null);
								enpEB.EnemyBorn (-1, 30, enx, eny, false, 2f, 0f, null);
								enpEB.EnemyBorn (-1, 30, enx, eny, false, 3f, 0f, null);
								if (enlife <= 10f) {
									enpEB.EnemyBorn (-1, 30, enx, eny, false, 0f, 0f, null);
									enpEB.EnemyBorn (-1, 30, enx, eny, false, 4f, 0f, null);
								}
							}
							// At timer 1 it hops again (±2 in state 3, ±1 in state 5) with a small
							// downward velocity. When it next has encvy of 0, the timer goes to 0
							// and the boss stops.
							if (ena [2] == 1f) {
								if (ena [1] == 3f) {
									encvx = Mathf.Sign (encvx) * 2f;
								} else {
									encvx = Mathf.Sign (encvx) * 1f;
								}
								encvy = -0.25f;
							}
						} else if (ena [2] > 0f) {
							ena [2] = 0f;
							encvx = 0f;
						}
					} else {
						encvy = encvy - 0.125f;
						if (encvy < -0.125f * 52) {
							encvy = -0.125f * 52;
						}
					}
				} else if (ena [2] == 0f) {
					ena [1] = 0f;
					ena [2] = UnityEngine.Random.Range (0, 31) + 31;
					encvy = encvy - 0.125f;
					if (encvy < -0.125f * 52) {
						encvy = -0.125f * 52;
					}
				}
				break;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		} else {
			transform.Rotate (new Vector3 (0f, 0f, 720f/60 * -Mathf.Sign (encvx)));
			encvy = encvy - 0.125f;
			envx = envx + encvx;
			envy = envy + encvy;
			enx += envx;
			eny += envy;
		}
	}

	/// <summary>
	/// Attacking part of Boss2, spawned by Boss2's first frame. While the parent lives, it moves
	/// out, fires and returns. After the parent dies, it rides along with it.
	/// </summary>
	void Boss2A ()
	{
		if (ent == 0) {
			encvx = 0f;
			encvy = 0f;
			ena [1] = 0f;
			ena [2] = 0f;
			enSR.sprite = Boss2A_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0f;
		envy = 0f;
		// Unity objects compare equal to null after being destroyed, so the part removes itself
		// together with its parent.
		if (enp == null) {
			DestroyEnemy ();
			return;
		}
		if (enp.GetComponent<Game_EnemyCtrl> ().GetDie () == false) {
			switch ((int)ena [1]) {
			case 0:
				// From state 0 it immediately picks one of four moves, so there is no pause
				// between attacks.
				int selb = UnityEngine.Random.Range (0, 4);
				switch (selb) {
				case 0:
					ena [1] = 1f;
					ena [2] = 30 * 4 + 1;
					break;
				case 1:
					ena [1] = 2f;
					ena [2] = 30 * 4 + 1;
					break;
				case 2:
					ena [1] = 3f;
					ena [2] = 30 * 4 + 1;
					break;
				case 3:
					ena [1] = 4f;
					ena [2] = 75 * 4 + 1;
					break;
				}
				break;
			case 1:
				ena [2]--;
				// Timer 121: moves down 0.75 px/frame for 45 frames (120–76), fires a kind-25
				// Bullet with act0 0 at 75, and waits 29 frames. It then rises 45 frames back to
				// the same height (45 × 0.75 = 33.75 px each way).
				if (ena [2] > 75f) {
					encvy = -0.75f;
				} else if (ena [2] > 74f) {
					// The Bullet is spawned 40 px to the left of this part's position.
					soundM.sePlay (7, 0.75f);
					encvy = 0f;
					enpEB.EnemyBorn (-1, 25, enx - 40f, eny, false, 0f, 0f, null);
				} else if (ena [2] > 11 * 4 + 1) {
				} else if (ena [2] > 0f) {
					encvy = 0.75f;
				} else if (ena [2] == 0) {
					ena [1] = 0f;
					ena [2] = 0f;
					encvy = 0f;
				}
				break;
			case 2:
				ena [2]--;
				if (ena [2] > 75f) {
					encvx = -0.25f;
				} else if (ena [2] > 74f) {
					soundM.sePlay (7, 0.75f);
					encvx = 0f;
					enpEB.EnemyBorn (-1, 25, enx - 40f, eny, false, 1f, 0f, null);
				} else if (ena [2] > 11 * 4 + 1) {
				} else if (ena [2] > 0f) {
					encvx = 0.25f;
				} else if (ena [2] == 0) {
					ena [1] = 0f;
					ena [2] = 0f;
					encvx = 0f;
				}
				break;
			case 3:
				ena [2]--;
				if (ena [2] > 75f) {
					encvy = 0.75f;
				} else if (ena [2] > 74f) {
					soundM.sePlay (7, 0.75f);
					encvy = 0f;
					enpEB.EnemyBorn (-1, 25, enx - 40f, eny, false, 2f, 0f, null);
				} else if (ena [2] > 11 * 4 + 1) {
				} else if (ena [2] > 0f) {
					encvy = -0.75f;
				} else if (ena [2] == 0) {
					ena [1] = 0f;
					ena [2] = 0f;
					encvy = 0f;
				}
				break;
			// Same pattern with timer 301: 45 frames down, a Laser (kind 26) spawned at 255, then
			// a wait from 254 to 46 spanning about the Laser's 210-frame life, then 45 frames up.
			case 4:
				ena [2]--;
				if (ena [2] > 255f) {
					encvy = -0.75f;
				} else if (ena [2] > 254f) {
					encvy = 0f;
					enpEB.EnemyBorn (-1, 26, enx - 41f, eny, false, 0f, 0f, null);
				} else if (ena [2] > 11 * 4 + 1) {
				} else if (ena [2] > 0f) {
					encvy = 0.75f;
				} else if (ena [2] == 0) {
					ena [1] = 0f;
					ena [2] = 0f;
					encvy = 0f;
				}
				break;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			enx += envx;
			eny += envy;
		} else {
			// Follows the dying parent at the same (-11, -4) offset used when Boss2 spawned it.
			Vector3 vec = enp.GetComponent<Game_EnemyCtrl> ().GetPos ();
			enx = vec.x - 11;
			eny = vec.y - 4;
		}
	}

	/// <summary>
	/// Part spawned when Boss2 dies. While the dead parent falls, it moves by the parent's frame
	/// displacement with the horizontal part negated.
	/// </summary>
	void Boss2B ()
	{
		if (ent == 0) {
			enSR.sprite = Boss2B_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		if (enp == null) {
			DestroyEnemy ();
			return;
		}
		if (enp.GetComponent<Game_EnemyCtrl> ().GetDie () == true) {
			Vector3 vec = enp.GetComponent<Game_EnemyCtrl> ().GetVec ();
			enx = enx - vec.x;
			eny = eny + vec.y;
		}
	}

	/// <summary>
	/// Player shot (kind 23), moving ±4.5 px/frame by act0. OnTriggerStay2D of the target deals 1
	/// damage and destroys it.
	/// </summary>
	void Shot ()
	{
		if (ent == 0) {
			if (ena [0] == 0f) {
				encvx = 18f/4;
				encvy = 0f;
				enSR.sprite = Shot_Chr [0];
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				encvx = -18f/4;
				encvy = 0f;
				enSR.sprite = Shot_Chr [0];
				enSR.flipX = true;
				enSR.flipY = false;
			}
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			envx = envx + encvx;
			envy = envy + encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
			// A horizontal velocity of zero returned by SpHitBG ends the shot.
			if (encvx == 0f) {
				DestroyEnemy ();
				return;
			}
		}
	}

	/// <summary>
	/// Faster player shot (kind 24, ±6 px/frame). Targets take 5 damage if they are bosses and 128
	/// otherwise, and the shot is not destroyed on hit.
	/// </summary>
	void CopyRay ()
	{
		if (ent == 0) {
			if (ena [0] == 0f) {
				encvx = 24f/4;
				encvy = 0f;
			} else {
				encvx = -24f/4;
				encvy = 0f;
			}
			enSR.sprite = CopyRay_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			envx = envx + encvx;
			envy = envy + encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
			if (encvx == 0f) {
				DestroyEnemy ();
				return;
			}
		}
	}

	/// <summary>
	/// Boss2A bullet, always moving left. act0 0 flies straight at 5, act0 1 at 4.125 with light
	/// gravity of 1/32, and act0 2 at 2.5 with gravity of 0.25 that collides through SpHitBG.
	/// </summary>
	void Bullet ()
	{
		if (ent == 0) {
			if (ena [0] == 0f) {
				encvx = -20f/4;
				encvy = 0f;
			} else if (ena [0] == 1f) {
				encvx = -33f/8;
				encvy = 0f;
			} else {
				encvx = -10f/4;
				encvy = 0f;
			}
			enSR.sprite = Bullet_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			if (ena [0] == 1f) {
				encvy = encvy - 1f/32;
			}
			if (ena [0] == 2f) {
				encvy = encvy - 1f/4;
			}
			if (encvy < -26f/4) {
				encvy = -26f/4;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			if (ena [0] == 2f) {
				shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
				enx = shb.x;
				eny = shb.y;
				encvx = shb.z;
				encvy = shb.w;
			} else {
				enx += envx;
				eny += envy;
			}
			// Only the act0 2 path can return a zero horizontal speed. The other bullets are
			// removed by the field-bounds cull instead.
			if (encvx == 0f) {
				enpEB.EnemyBorn (-1, 31, enx + px, eny + py, false, 0f, 0f, null);
				DestroyEnemy ();
				return;
			}
		}
	}

	/// <summary>
	/// Boss2A laser. For 120 frames it spins and blinks with a zero-size collider, so it cannot
	/// hurt. At frame 120 it becomes the beam, and at frame 210 it is removed.
	/// </summary>
	void Laser ()
	{
		if (ent == 0) {
			enSR.sortingOrder = 202;
			enSR.sprite = Laser_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		if (endie == false) {
			if (ent < 2 * 60) {
				if (ent == 0) {
					soundM.sePlay (12, 0.75f);
				}
				// 6° per frame, so two full turns over the 120-frame warning.
				transform.Rotate (new Vector3 (0f, 0f, 360f/60));
				if (ent % 2 == 0) {
					enSR.color = new Color (1f, 1f, 1f, 1f);
				} else {
					enSR.color = new Color (1f, 1f, 1f, 0f);
				}
			} else if (ent < 3 * 60 + 30) {
				// Runs once at frame 120: resets rotation, makes the sprite solid, gives the
				// collider a 16x16 box offset 8 px left, and stretches the transform into the
				// beam.
				if (ent == 2 * 60) {
					soundM.sePlay (13, 0.75f);
					transform.rotation = Quaternion.Euler (0f, 0f, 0f);
					enSR.color = new Color (1f, 1f, 1f, 1f);
					px = -8;
					py = 0;
					w = 16;
					h = 16;
					enBC.offset = new Vector2 (px, py);
					enBC.size = new Vector2 (w, h);
					transform.localScale = new Vector3 (0.2175f, 0.01f, transform.localScale.z);
					enSR.sprite = Laser_Chr [1];
				}
			} else if (ent == 3 * 60 + 30) {
				DestroyEnemy ();
				return;
			}
		}
	}

	void Nori ()
	{
		if (ent == 0) {
			// Aims at the player once at spawn. act0 0 and 2 rotate the aim 20° either side, so a
			// three-projectile volley spreads.
			float ikaku = Mathf.Atan2 (Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx);
			if (ena [0] == 0f) {
				ikaku -= 20f * Mathf.Deg2Rad;
			}
			if (ena [0] == 2f) {
				ikaku += 20f * Mathf.Deg2Rad;
			}
			// The speed is 4 px/frame along the aim angle.
			encvx = Mathf.Cos (ikaku) * 16f/4;
			encvy = Mathf.Sin (ikaku) * 16f/4;
			enSR.sprite = Nori_Chr [0];
			// Headings that point left flip the sprite vertically so it is not drawn upside down.
			if (-Mathf.PI / 2 <= ikaku && ikaku < Mathf.PI / 2) {
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				enSR.flipX = false;
				enSR.flipY = true;
			}
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			// flipX is left false at spawn, so the spin is +24° per frame.
			if (enSR.flipX == false) {
				transform.Rotate (new Vector3 (0f, 0f, 1440f/60));
			} else {
				transform.Rotate (new Vector3 (0f, 0f, -1440f/60));
			}
			envx = envx + encvx;
			envy = envy + encvy;
			enx = enx + envx;
			eny = eny + envy;
		}
	}

	/// <summary>
	/// Boss4 sword wave. Even act0 values go right and odd values go left, at speeds 6 (0/1), 8
	/// (2/3) and 4 (others).
	/// </summary>
	void Sword ()
	{
		if (ent == 0) {
			if (ena [0] == 0f) {
				encvx = 24f/4;
				encvy = 0f;
				enSR.sprite = Sword_Chr [0];
				enSR.flipX = false;
				enSR.flipY = false;
			} else if (ena [0] == 1f) {
				encvx = -24f/4;
				encvy = 0f;
				enSR.sprite = Sword_Chr [0];
				enSR.flipX = true;
				enSR.flipY = false;
			} else if (ena [0] == 2f) {
				encvx = 32f/4;
				encvy = 0f;
				enSR.sprite = Sword_Chr [0];
				enSR.flipX = false;
				enSR.flipY = false;
			} else if (ena [0] == 3f) {
				encvx = -32f/4;
				encvy = 0f;
				enSR.sprite = Sword_Chr [0];
				enSR.flipX = true;
				enSR.flipY = false;
			} else if (ena [0] == 4f) {
				encvx = 16f/4;
				encvy = 0f;
				enSR.sprite = Sword_Chr [0];
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				encvx = -16f/4;
				encvy = 0f;
				enSR.sprite = Sword_Chr [0];
				enSR.flipX = true;
				enSR.flipY = false;
			}
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			envx = envx + encvx;
			envy = envy + encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
			if (encvx == 0f) {
				DestroyEnemy ();
				return;
			}
		}
	}

	/// <summary>
	/// Shockwave spawned by Bomb. It travels ±3.5 px/frame under gravity and ends when SpHitBG
	/// returns zero horizontal speed.
	/// </summary>
	void ShockW ()
	{
		if (ent == 0) {
			if (ena [0] == 0f) {
				encvx = 14f/4;
				encvy = 0f;
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				encvx = -14f/4;
				encvy = 0f;
				enSR.flipX = true;
				enSR.flipY = false;
			}
			enSR.sprite = ShockW_Chr [0];
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			encvy = encvy - 1f/4;
			if (encvy < -26f/4) {
				encvy = -26f/4;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
			if (encvx == 0f) {
				DestroyEnemy ();
				return;
			}
		}
	}

	/// <summary>
	/// Boss4 bomb: one of five horizontal speeds (6, 3, 0, -3, -6 for act0 0–4) with an initial
	/// vertical speed of 3, under gravity of 0.25.
	/// </summary>
	void Bomb ()
	{
		if (ent == 0) {
			if (ena [0] == 0f) {
				encvx = 24f/4;
			} else if (ena [0] == 1f) {
				encvx = 12f/4;
			} else if (ena [0] == 2f) {
				encvx = 0f;
			} else if (ena [0] == 3f) {
				encvx = -12f/4;
			} else {
				encvx = -24f/4;
			}
			encvy = 12f/4;
			enSR.sprite = Bullet_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0f;
		envy = 0f;
		if (endie == false) {
			encvy = encvy - 1f/4;
			if (encvy < -26f/4) {
				encvy = -26f/4;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
			// Gravity here stops at -6.5, so a vertical velocity of exactly -10 can only come back
			// from SpHitBG. That value sets off the explosion: a hit effect plus left and right
			// shockwaves.
			if (encvy == -40f/4) {
				soundM.sePlay (18, 0.75f);
				enpEB.EnemyBorn (-1, 31, enx + px, eny + py, false, 0f, 0f, null);
				enpEB.EnemyBorn (-1, 29, enx + px, eny + py, false, 0f, 0f, null);
				enpEB.EnemyBorn (-1, 29, enx + px, eny + py, false, 1f, 0f, null);
				DestroyEnemy ();
				return;
			}
		}
	}

	void Clash ()
	{
		// Hit effect. It shows four sprites for 4 frames each from its own group of four
		// ((enn-31)*4) and is removed at frame 16. Its size comes from the act0 scale set in
		// EBorn.
		switch (ent) {
		case 0:
			enSR.sortingOrder = 203;
			enSR.sprite = Clash_Chr [(enn - 31) * 4 + 0];
			break;
		case 4:
			enSR.sortingOrder = 203;
			enSR.sprite = Clash_Chr [(enn - 31) * 4 + 1];
			break;
		case 8:
			enSR.sortingOrder = 203;
			enSR.sprite = Clash_Chr [(enn - 31) * 4 + 2];
			break;
		case 12:
			enSR.sortingOrder = 203;
			enSR.sprite = Clash_Chr [(enn - 31) * 4 + 3];
			break;
		case 16:
			DestroyEnemy ();
			return;
		default:
			break;
		}
	}

	/// <summary>
	/// All contact rules run here while the game is active: contact with the player, lift riding,
	/// and damage from player shots.
	/// </summary>
	void OnTriggerStay2D (Collider2D col)
	{
		int hc;
		float dam = 0f;
		if (Game_WarpJudge.gamef == 1 && Game_WarpJudge.pausef == false) {
			// Contact with the player applies only to objects with enhitt[0] == 1, and not during
			// the miss sequence.
			if (enhitt [0] == 1 && col.gameObject.tag == "My" && Game_WarpJudge.missf == false) {
				// Drinks are consumed on touch: kind 15 adds 3 life capped at 8, and kind 16
				// refills to 8.
				if (enn == 15) {
					soundM.sePlay (10, 0.75f);
					Game_MyCtrl.mylife = Mathf.Min (Game_MyCtrl.mylife + 3, 8);
					bgWJ.DrawGuage (0);
					Destroy (gameObject);
					return;
				} else if (enn == 16) {
					soundM.sePlay (10, 0.75f);
					Game_MyCtrl.mylife = 8;
					bgWJ.DrawGuage (0);
					Destroy (gameObject);
					return;
				} else {
					// Touching a living enemy costs one life unless the player is invincible
					// (mymutd > 0). It also cancels the player's attack state.
					if (endie == false && Game_MyCtrl.mymutd <= 0) {
						soundM.sePlay (8, 0.75f);
						Game_MyCtrl.mylife--;
						bgWJ.DrawGuage (0);
						Game_MyCtrl.myatn = 0;
						Game_MyCtrl.myatt = 0;
						// The player survives with 24 damage frames and 120 invincible frames. At
						// 0 life the music stops, the player leaves any lift, and a 180-frame miss
						// sequence starts.
						if (Game_MyCtrl.mylife > 0) {
							Game_MyCtrl.mydam = 24;
							Game_MyCtrl.mymutd = 120;
						} else {
							soundM.sePlay (9, 0.75f);
							soundM.bgmStop ();
							Game_MyCtrl.mylift = null;
							Game_WarpJudge.missf = true;
							Game_WarpJudge.missc = 60 * 3;
						}
					}
				}
			}
			// Lift riding: the player attaches when its LiftCol collider touches the lift while
			// moving down no faster than the lift (myvy <= envy). It is then placed 18 px above
			// the lift's y.
			if (enhitt [0] == 2 && Game_WarpJudge.missf == false) {
				if (Game_MyCtrl.mylift == null) {
					if (col.gameObject.tag == "LiftCol" && Game_MyCtrl.myvy <= envy) {
						Game_MyCtrl.myy = eny + 18f;
						Game_MyCtrl.mylift = gameObject;
						myOB.transform.position = new Vector3 ((Game_MyCtrl.myx - Game_FieldScrl.scrx - 200f) * 0.01f, (Game_MyCtrl.myy - Game_FieldScrl.scry - 120f) * 0.01f, 0f);
					}
				} else if (Game_MyCtrl.mylift == gameObject) {
					// While riding, the player's y is pinned to the lift every frame it stays in
					// contact.
					if (col.gameObject.tag == "LiftCol") {
						Game_MyCtrl.myy = eny + 18f;
					}
				}
			}
			// Only objects with enhitt[1] set take damage, and only from the colliding object's
			// kind (23 or 24).
			if (enhitt [1] != 0 && col.gameObject.tag == "Enemy") {
				if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 23 || col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 24) {
					if (endie == false) {
						// Hits landing during invincibility do no damage, but a kind-23 shot is
						// still removed below.
						if (enmutd <= 0) {
							soundM.sePlay (19, 0.75f);
							if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 23) {
								dam = 1;
							} else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 24) {
								if (17 <= enn && enn < 21) {
									dam = 5f;
								} else {
									dam = 128f;
								}
							}
							enlife -= dam;
							// Bosses gain 75 invincible frames from a kind-23 hit and 150 from a
							// kind-24 hit, and refresh the boss gauge; other enemies gain 10.
							if (enlife > 0) {
								if (17 <= enn && enn < 21) {
									bgWJ.DrawGuage (2);
									if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 23) {
										enmutd = 75;
									} else if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 24) {
										enmutd = 150;
									}
								} else {
									enmutd = 10;
								}
								// Effect size from the collider: (w + h) / 32 is integer division,
								// then one is subtracted with a floor of 0. Hikki 14+14 gives 0 →
								// 0 (scale 0.01); Youkanman 46+62 gives 3 → 2 (scale 0.03).
								hc = (int)(Mathf.Max (Mathf.Round ((w + h) / 32) - 1, 0));
								enpEB.EnemyBorn (-1, 31, enx + px, eny + py, false, hc, 0, null);
							} else {
								// A boss at 0 life is not removed. It is marked dead, plays a big
								// (size 7) effect, resets its attack state and gets a knock-back
								// velocity, then falls using its behaviour's death branch.
								if (17 <= enn && enn < 21) {
									soundM.sePlay (9, 0.75f);
									bgWJ.DrawGuage (2);
									enpEB.EnemyBorn (-1, 31, enx + px, eny + py, false, 7, 0, null);
									endie = true;
									ena [1] = 0;
									ena [2] = 0;
									switch (enn) {
									case 17:
										encvx = -Mathf.Sign (encvx) * 12f/16;
										encvy = 2;
										break;
									case 18:
										encvx = -12f/16;
										encvy = 2;
										// Boss2's death also spawns the Boss2B part 65 px above,
										// linked to this object.
										enpEB.EnemyBorn (-1, 22, enx, eny + 65, false, 0, 0, gameObject);
										break;
									case 19:
										encvx = -Mathf.Sign (encvx) * 2;
										encvy = 4;
										break;
									case 20:
										encvx = -Mathf.Sign (encvx) * 2;
										encvy = 4;
										soundM.bgmStop ();
										break;
									}
								} else {
									// Killing an ordinary enemy raises player power by 1 for
									// walking enemies (kinds below 6) and by 0.25 otherwise,
									// capped at 10 with a sound when the cap is reached.
									hc = (int)(Mathf.Max (Mathf.Round ((w + h) / 32) - 1, 0));
									enpEB.EnemyBorn (-1, 31, enx + px, eny + py, false, hc, 0, null);
									if (Game_MyCtrl.mypow < 10f) {
										if (enn < 6) {
											Game_MyCtrl.mypow++;
										} else {
											Game_MyCtrl.mypow += 0.25f;
										}
										if (Game_MyCtrl.mypow >= 10f) {
											soundM.sePlay (11, 0.75f);
											Game_MyCtrl.mypow = 10f;
										}
									}
									bgWJ.DrawGuage (1);
									DestroyEnemy ();
								}
							}
						}
						// A kind-23 shot is spent on any living target, whether or not it dealt
						// damage.
						if (col.gameObject.GetComponent<Game_EnemyCtrl> ().enn == 23) {
							col.gameObject.GetComponent<Game_EnemyCtrl> ().DestroyEnemy ();
						}
					}

				}
			}

		}
	}

	/// <summary>
	/// Handles the first frame of contact. It forwards to OnTriggerStay2D, and separately lets the
	/// player board a lift on entry.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col)
	{

		// Forwards only once the relevant object has run its first behaviour frame (ent > 0), so a
		// freshly spawned object has had its ent == 0 set-up, such as enlife, applied.
		if (col.gameObject.tag == "Enemy") {
			if (col.gameObject.GetComponent<Game_EnemyCtrl> ().ent > 0) {
				OnTriggerStay2D (col);
			}
		} else {
			if (ent > 0) {
				OnTriggerStay2D (col);
			}
		}
		// The lift boarding rule runs here even when the forward above was skipped.
		if (Game_WarpJudge.gamef == 1 && Game_WarpJudge.pausef == false) {
			if (enhitt [0] == 2 && Game_WarpJudge.missf == false) {
				if (Game_MyCtrl.mylift == null) {
					if (col.gameObject.tag == "LiftCol" && Game_MyCtrl.myvy <= envy) {
						Game_MyCtrl.myy = eny + 18f;
						Game_MyCtrl.mylift = gameObject;
						myOB.transform.position = new Vector3 ((Game_MyCtrl.myx - Game_FieldScrl.scrx - 200f) * 0.01f, (Game_MyCtrl.myy - Game_FieldScrl.scry - 120f) * 0.01f, 0f);
					}
				}
			}
		}
	}

	/// <summary>
	/// The player leaves the lift as soon as its LiftCol collider stops touching it.
	/// </summary>
	void OnTriggerExit2D (Collider2D col)
	{
		if (Game_WarpJudge.gamef == 1 && Game_WarpJudge.pausef == false) {
			if (enhitt [0] == 2 && Game_WarpJudge.missf == false) {
				if (Game_MyCtrl.mylift == gameObject) {
					if (col.gameObject.tag == "LiftCol") {
						Game_MyCtrl.mylift = null;
					}
				}
			}
		}
	}

	/// <summary>
	/// Must be called on a new object before its first Update, because Update and the behaviours
	/// use the components and objects cached here.
	/// </summary>
	public void EBorn (int id, int num, float x, float y, bool die, float act0, float act1, GameObject parent)
	{
		// Finds shared objects by their scene names each time, so the objects "My", "EnemyParent",
		// "BGParent_Main" and "SoundManager" must exist.
		myOB = GameObject.Find ("My");
		enSR = GetComponent<SpriteRenderer> ();
		enBC = GetComponent<BoxCollider2D> ();
		enpEB = GameObject.Find ("EnemyParent").GetComponent<Game_EnemyBorn> ();
		bgWJ = GameObject.Find ("BGParent_Main").GetComponent<Game_WarpJudge> ();
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
		// Sets each kind's collider and hit flags, and shifts the spawn point so the sprite sits
		// correctly; for example, kind 0 moves up 4 px to match its -4 px collider offset.
		switch (num) {
		case 0:
		case 3:
			enBC.offset = new Vector2 (0f, -4f);
			enBC.size = new Vector2 (14f, 14f);
			y = y + 4f;
			enhitt [0] = 1;
			enhitt [1] = 1;
			break;
		case 1:
		case 2:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (14f, 14f);
			enhitt [0] = 1;
			enhitt [1] = 1;
			break;
		case 4:
			enBC.offset = new Vector2 (0f, -2f);
			enBC.size = new Vector2 (14f, 26f);
			y = y + 8f;
			enhitt [0] = 1;
			enhitt [1] = 1;
			break;
		case 5:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (46f, 62f);
			y = y + 22f;
			enhitt [0] = 1;
			enhitt [1] = 1;
			break;
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (48f, 8f);
			// Lifts are shifted 16 px right and 4 px up and are flagged as lifts, not as hazards
			// or targets.
			x = x + 16f;
			y = y + 4f;
			enhitt [0] = 2;
			enhitt [1] = 0;
			break;
		case 15:
		case 16:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (6f, 14f);
			enhitt [0] = 1;
			enhitt [1] = 0;
			break;
		case 17:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (86f, 86f);
			x = x + 40f;
			y = y + 40f;
			enhitt [0] = 1;
			enhitt [1] = 1;
			break;
		case 18:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (94f, 158f);
			x = x + 40f;
			y = y - 72f;
			enhitt [0] = 1;
			enhitt [1] = 1;
			break;
		case 19:
			enBC.offset = new Vector2 (0f, -4f);
			enBC.size = new Vector2 (14f, 22f);
			y = y + 4f;
			enhitt [0] = 1;
			enhitt [1] = 1;
			break;
		case 20:
			enBC.offset = new Vector2 (0f, -4f);
			enBC.size = new Vector2 (14f, 22f);
			y = y + 12f;
			enhitt [0] = 1;
			enhitt [1] = 1;
			break;
		// Zero-size colliders make kinds 21, 22, 26 and 31 touch nothing until their behaviour
		// resizes them, as Laser does.
		case 21:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (0f, 0f);
			enhitt [0] = 0;
			enhitt [1] = 0;
			break;
		case 22:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (0f, 0f);
			enhitt [0] = 0;
			enhitt [1] = 0;
			break;
		case 23:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (10f, 6f);
			enhitt [0] = 0;
			enhitt [1] = 0;
			break;
		case 24:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (22f, 10f);
			enhitt [0] = 0;
			enhitt [1] = 0;
			break;
		case 25:
		case 30:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (14f, 14f);
			enhitt [0] = 1;
			enhitt [1] = 0;
			break;
		case 26:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (0f, 0f);
			enhitt [0] = 1;
			enhitt [1] = 0;
			break;
		case 27:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (6f, 6f);
			enhitt [0] = 1;
			enhitt [1] = 0;
			break;
		case 28:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (6f, 30f);
			enhitt [0] = 1;
			enhitt [1] = 0;
			break;
		case 29:
			enBC.offset = new Vector2 (0f, 0f);
			enBC.size = new Vector2 (22f, 14f);
			enhitt [0] = 1;
			enhitt [1] = 0;
			break;
		case 31:
		case 32:
			enBC.offset = new Vector2 (0f, 0f);
			if (num == 31) {
				enBC.size = new Vector2 (0f, 0f);
				enhitt [0] = 0;
				enhitt [1] = 0;
			} else {
				enBC.size = new Vector2 (30f, 30f);
				enhitt [0] = 1;
				enhitt [1] = 0;
			}
			// Hit effects are scaled by act0: act0 0 gives 0.01 and 7 gives 0.08.
			transform.localScale = new Vector3 ((act0 + 1) * 0.01f, (act0 + 1) * 0.01f, transform.localScale.z);
			break;
		}
		// Uses the same pixel-to-world mapping as Update, so the object appears in place before
		// its first Update.
		transform.position = new Vector3 ((x - Game_FieldScrl.scrx - 200f) * 0.01f, (y - Game_FieldScrl.scry - 120f) * 0.01f, 0f);
		enid = id;
		enn = num;
		enx = x;
		eny = y;
		envx = 0;
		envy = 0;
		encvx = 0f;
		encvy = 0f;
		ent = 0;
		endie = die;
		// act0 and act1 seed ena[0] and ena[1]. The rest of ena starts at 0, and bosses overwrite
		// ena[1] and ena[2] on their first frame.
		ena [0] = act0;
		ena [1] = act1;
		ena [2] = 0f;
		ena [3] = 0f;
		ena [4] = 0f;
		enmutd = 0;
		enp = parent;
	}

	/// <summary>
	/// Position in field pixels, read by Boss2A to follow its parent.
	/// </summary>
	public Vector3 GetPos ()
	{
		return new Vector3 (enx, eny, 0f);
	}

	/// <summary>
	/// Last frame's displacement, read by Boss2B to move with its parent.
	/// </summary>
	public Vector3 GetVec ()
	{
		return new Vector3 (envx, envy, 0f);
	}

	/// <summary>
	/// Returns offset x for 0, offset y for 1, width for 2 and height for any other value.
	/// </summary>
	public int GetCol (int bnum)
	{
		if (bnum == 0) {
			return px;
		} else if (bnum == 1) {
			return py;
		} else if (bnum == 2) {
			return w;
		} else {
			return h;
		}
	}

	public float GetLife ()
	{
		return enlife;
	}

	public bool GetDie ()
	{
		return endie;
	}

	/// <summary>
	/// n must be 0–4, the length of ena, or the array access throws.
	/// </summary>
	public float GetAct (int n)
	{
		return ena [n];
	}

	/// <summary>
	/// Use this rather than Destroy so the boss reference and the spawn flag are released too.
	/// </summary>
	public void DestroyEnemy ()
	{
		// Clears Game_WarpJudge's boss reference only if it points at this object.
		if (Game_WarpJudge.bossob == gameObject) {
			Game_WarpJudge.bossob = null;
		}
		// Only objects spawned with a real slot index clear their flag in fldenf; every spawn made
		// in this class passes -1.
		if (enid != -1) {
			Game_StageInit.fldenf [enid] = false;
		}
		Destroy (gameObject);
	}
}
