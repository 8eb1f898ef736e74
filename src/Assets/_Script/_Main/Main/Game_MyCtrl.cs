/*
 * Turns eight inputs, from on-screen touch buttons or from keyboard axes and buttons, into held,
 * pressed and released states, then runs the player for the frame. That covers pause, the miss
 * animation, jumping, two attack kinds, walking, gravity, damage and invincibility timers, lifts,
 * tile collision and sprite choice. Player state lives in public statics, so other scripts such as
 * Game_FieldScrl can read the position in pixels. Each frame the velocity is rebuilt from zero out
 * of the accelerations mycvx/mycvy, any lift motion and knockback. Game_SpHitBG then resolves it
 * against the map and returns the new position and accelerations. Only gamef values 0 and 1 do
 * anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_MyCtrl : MonoBehaviour {

	//==================================================
	//自機初期化
	public static int mychr;							//自機のキャラクター
	public static int mylife;							//自機の体力
	public static float mypow;							//自機の気力
	public static int myatn;							//自機の攻撃ナンバー　0:攻撃なし　1:斬り攻撃　2:覚悟の効果
	public static int myatt;							//自機の攻撃タイマー
	public static int mydam;							//自機のダメージタイマー
	public static int mymutd;							//自機の無敵タイマー
	public static int myj;								//自機がジャンプしているか調べるてめの変数
	public static int myh;								//自機の左右　-1で左、1で右
	public static float myx;							//自機のX座標
	public static float myy;							//自機のY座標
	public static float myvx;							//自機のX移動速度
	public static float myvy;							//自機のY移動速度
	public static float mycvx;							//自機のX加速度
	public static float mycvy;							//自機のY加速度
	/// <summary>
	/// While set, the player counts as grounded and the lift's GetVec is added to the velocity each
	/// frame.
	/// </summary>
	public static GameObject mylift;					//自機が移動床に乗っているかどうか
	private int anic;									//自機のアニメ駒選択用変数
	private int anit;									//自機の移動アニメ再生用変数
	/// <summary>
	/// Collider offset and size, truncated to ints for the map collision call.
	/// </summary>
	private int px, py, w, h;							//自機のキャラクタ用変数
	//==================================================
	private bool itsf;														//タッチスクリーンフラグ
	private int itc;															//タッチスクリーンカウンタ
	private float itx;														//タッチスクリーンx座標
	private float ity;														//タッチスクリーンy座標
	/// <summary>
	/// First index is the state (0 held, 1 pressed this frame, 2 released this frame); second is
	/// the button (0 up, 1 down, 2 left, 3 right, 4 jump, 5 attack, 6 special, 7 pause).
	/// </summary>
	private bool[,] btn = new bool[3, 8];									//ボタンの保持
	private bool[] itsbtnf = new bool[8];									//タッチスクリーンのボタンフラグ				
	/// <summary>
	/// Holds each button's state from the previous frame, for edge detection.
	/// </summary>
	private bool[] itsbtno = new bool[8];									//タッチスクリーンのボタンフラグ保持用
	//==================================================
	public Sprite[] Chr;													//画像格納用
	/// <summary>
	/// One mask per button in the same order as btn, so eight entries are needed.
	/// </summary>
	public LayerMask[] ckLM;												//レイヤーの格納
	private Vector4 shb;													//あたり判定返却用
	private Vector3 lip;													//移動床返却用
	private Vector2 tp;														//移動床で使うVector
	private Collider2D col;													//画面タッチで使うCollider2D
	private SpriteRenderer mySR;											//自機の描画用SpriteRenderer
	private BoxCollider2D myBC;												//自機BoxCollider2D用格納変数
	private Game_EnemyBorn enpEB;											//敵配置プログラム
	private Game_WarpJudge bgWJ;											//BGワーププログラム
	private SoundManager soundM;											//サウンドプログラム
	//==================================================

	void Start(){
		mySR = GetComponent <SpriteRenderer> ();
		myBC = GetComponent <BoxCollider2D> ();
		enpEB = GameObject.Find ("EnemyParent").GetComponent <Game_EnemyBorn> ();
		bgWJ = GameObject.Find ("BGParent_Main").GetComponent <Game_WarpJudge> ();
		soundM = GameObject.Find ("SoundManager").GetComponent <SoundManager> ();
		// Touch or keyboard input is chosen once, at start.
		itsf = Input.touchSupported;
	}

	// Update is called once per frame
	void Update () {

		//ボタンの呼び取り
		if (itsf) {
			//ボタンの初期化
			for (int i = 0; i < 8; i++) {
				// Touches only ever set flags, so all eight are cleared first.
				itsbtnf [i] = false;
			}
			//ボタンの検出
			itc = Input.touchCount;
			for (int i = 0; i < itc; i++) {
				itx = Input.touches [i].position.x;
				ity = Input.touches [i].position.y;
				tp = Camera.main.ScreenToWorldPoint (new Vector3 (itx, ity, 0));
				// A touch counts only if the collider under it is on that button's layer and has
				// that button's tag; several touches can hold several buttons.
				col = Physics2D.OverlapPoint (tp, ckLM [0]);
				if (col != null) {
					if (col.gameObject.tag == "Button_UpArrow") {
						itsbtnf [0] = true;
					}
				}
				col = Physics2D.OverlapPoint (tp, ckLM [1]);
				if (col != null) {
					if (col.gameObject.tag == "Button_DownArrow") {
						itsbtnf [1] = true;
					}
				}
				col = Physics2D.OverlapPoint (tp, ckLM [2]);
				if (col != null) {
					if (col.gameObject.tag == "Button_LeftArrow") {
						itsbtnf [2] = true;
					}
				}
				col = Physics2D.OverlapPoint (tp, ckLM [3]);
				if (col != null) {
					if (col.gameObject.tag == "Button_RightArrow") {
						itsbtnf [3] = true;
					}
				}
				col = Physics2D.OverlapPoint (tp, ckLM [4]);
				if (col != null) {
					if (col.gameObject.tag == "Button_Jump") {
						itsbtnf [4] = true;
					}
				}
				col = Physics2D.OverlapPoint (tp, ckLM [5]);
				if (col != null) {
					if (col.gameObject.tag == "Button_Attack") {
						itsbtnf [5] = true;
					}
				}
				col = Physics2D.OverlapPoint (tp, ckLM [6]);
				if (col != null) {
					if (col.gameObject.tag == "Button_Special") {
						itsbtnf [6] = true;
					}
				}
				col = Physics2D.OverlapPoint (tp, ckLM [7]);
				if (col != null) {
					if (col.gameObject.tag == "Button_Pause") {
						itsbtnf [7] = true;
					}
				}
			}
		} else {
			// The keyboard path assigns every flag each frame, so no clearing is needed.
			itsbtnf [0] = 0 < Input.GetAxisRaw ("Arrow_Y");
			itsbtnf [1] = Input.GetAxisRaw ("Arrow_Y") < 0;
			itsbtnf [2] = Input.GetAxisRaw ("Arrow_X") < 0;
			itsbtnf [3] = 0 < Input.GetAxisRaw ("Arrow_X");
			itsbtnf [4] = Input.GetButton ("Jump");
			itsbtnf [5] = Input.GetButton ("Attack");
			itsbtnf [6] = Input.GetButton ("Special");
			itsbtnf [7] = Input.GetButton ("Pause");
		}

		//ボタン状態の格納
		if (itsbtnf[0]) {
			// Example: held on frames 1 to 3 gives pressed on frame 1, held on frames 1 to 3, and
			// released on frame 4.
			btn [0, 0] = true;
			btn [1, 0] = !itsbtno [0];
			btn [2, 0] = false;
			itsbtno [0] = true;
		} else {
			btn [0, 0] = false;
			btn [1, 0] = false;
			btn [2, 0] = itsbtno [0];
			itsbtno [0] = false;
		}
		if (itsbtnf[1]) {
			btn [0, 1] = true;
			btn [1, 1] = !itsbtno [1];
			btn [2, 1] = false;
			itsbtno [1] = true;
		} else {
			btn [0, 1] = false;
			btn [1, 1] = false;
			btn [2, 1] = itsbtno [1];
			itsbtno [1] = false;
		}
		if (itsbtnf[2]) {
			btn [0, 2] = true;
			btn [1, 2] = !itsbtno [2];
			btn [2, 2] = false;
			itsbtno [2] = true;
		} else {
			btn [0, 2] = false;
			btn [1, 2] = false;
			btn [2, 2] = itsbtno [2];
			itsbtno [2] = false;
		}
		if (itsbtnf[3]) {
			btn [0, 3] = true;
			btn [1, 3] = !itsbtno [3];
			btn [2, 3] = false;
			itsbtno [3] = true;
		} else {
			btn [0, 3] = false;
			btn [1, 3] = false;
			btn [2, 3] = itsbtno [3];
			itsbtno [3] = false;
		}
		if (itsbtnf[4]) {
			btn [0, 4] = true;
			btn [1, 4] = !itsbtno [4];
			btn [2, 4] = false;
			itsbtno [4] = true;
		} else {
			btn [0, 4] = false;
			btn [1, 4] = false;
			btn [2, 4] = itsbtno [4];
			itsbtno [4] = false;
		}
		if (itsbtnf[5]) {
			btn [0, 5] = true;
			btn [1, 5] = !itsbtno [5];
			btn [2, 5] = false;
			itsbtno [5] = true;
		} else {
			btn [0, 5] = false;
			btn [1, 5] = false;
			btn [2, 5] = itsbtno [5];
			itsbtno [5] = false;
		}
		if (itsbtnf[6]) {
			btn [0, 6] = true;
			btn [1, 6] = !itsbtno [6];
			btn [2, 6] = false;
			itsbtno [6] = true;
		} else {
			btn [0, 6] = false;
			btn [1, 6] = false;
			btn [2, 6] = itsbtno [6];
			itsbtno [6] = false;
		}
		if (itsbtnf[7]) {
			btn [0, 7] = true;
			btn [1, 7] = !itsbtno [7];
			btn [2, 7] = false;
			itsbtno [7] = true;
		} else {
			btn [0, 7] = false;
			btn [1, 7] = false;
			btn [2, 7] = itsbtno [7];
			itsbtno [7] = false;
		}


		//プログラムルーチン
		if (Game_WarpJudge.gamef == 0) {
			// Chr holds 22 sprites per character, and sprite 0 of each set is shown outside play.
			mySR.sprite = Chr [mychr * 22];
			mySR.flipX = false;
			mySR.flipY = false;
			mySR.color = new Color (1f, 1f, 1f, 1f);

		} else if (Game_WarpJudge.gamef == 1) {

			px = (int)myBC.offset.x;
			py = (int)myBC.offset.y;
			w = (int)myBC.size.x;
			h = (int)myBC.size.y;
			// Velocity is not carried between frames; it is rebuilt below from the accelerations.
			myvx = 0;
			myvy = 0;

			// Uses the press edge, so holding pause toggles it only once.
			if (btn[1, 7]) {
				soundM.sePlay (3);
				Game_WarpJudge.pausef = !Game_WarpJudge.pausef;
			}
			if (!Game_WarpJudge.pausef) {

				if (Game_WarpJudge.missf) {
				
					// While missc is 180 or more, the launch is reset to 1.25 backward and 4 up,
					// with the miss sprite 21.
					if (Game_WarpJudge.missc >= 180) {
						mycvx = -myh * 1.25f;
						mycvy = 4f;
						mySR.sprite = Chr [mychr * 22 + 21];
						if (myh == 1) {
							mySR.flipX = false;
						} else {
							mySR.flipX = true;
						}
						mySR.color = new Color (1f, 1f, 1f, 1f);
					}
					Game_WarpJudge.missc--;
					// Gravity is half the normal rate, the sprite spins 12 degrees a frame toward
					// the facing side, and no map collision is done.
					mycvy -= 0.125f;
					this.transform.Rotate (new Vector3 (0f, 0f, 12f * myh));
					myvx += mycvx;
					myvy += mycvy;
					myx += myvx;
					myy += myvy;
					this.transform.position = new Vector3 ((myx - Game_FieldScrl.scrx - 200f) * 0.01f, (myy - Game_FieldScrl.scry - 120f) * 0.01f, 0);

				} else {

					//プレイヤーの処理
					if (btn[1, 4] && 0 >= mydam && myatn != 2 && myj == 0) {
						soundM.sePlay (4);
						myj = 1;
						// The launch rises with the character: 6.5 for mychr 0 and 8 for mychr 2.
						mycvy = mychr * 0.75f + 6.5f;
						mylift = null;
					}
					// Letting go while rising adds 0.25 to the normal gravity, so short presses
					// give lower jumps.
					if (!btn[0, 4] && 0 < mycvy && 0 >= mydam) {
						myj = 1;
						mycvy -= 0.25f;
					}

					//攻撃
					if (1 == myatn) {
						myatt++;
						// For mychr 0 the slash spawns at frame 10 and ends at 15; heavier
						// characters scale both by 1 + 0.4*mychr.
						if (myatt == (int)((mychr * 0.4f + 1) * 10)) {
							soundM.sePlay (6);
							if (myh == 1) {
								enpEB.EnemyBorn (-1, 23, myx + 12f, myy - 4f, false, 0f, 0f);
							} else {
								// Facing left, the spawn is mirrored and 1f is passed in the sixth
								// argument.
								enpEB.EnemyBorn (-1, 23, myx - 12f, myy - 4f, false, 1f, 0f);
							}
						}
						if (myatt >= (int)((mychr * 0.4f + 1) * 15)) {
							myatn = 0;
							myatt = 0;
						}
					} else if (2 == myatn) {
						myatt++;
						// The special spawns kind 24 at frame 20 and ends at 35 for mychr 0.
						if (myatt == (int)((mychr * 0.4f + 1) * 20)) {
							soundM.sePlay (7);
							if (myh == 1) {
								enpEB.EnemyBorn (-1, 24, myx + 18f, myy - 4f, false, 0f, 0f);
							} else {
								enpEB.EnemyBorn (-1, 24, myx - 18f, myy - 4f, false, 1f, 0f);
							}
						}
						if (myatt >= (int)((mychr * 0.4f + 1) * 35)) {
							myatn = 0;
							myatt = 0;
						}
					}
					// A new attack can start only when idle and not damaged; special is checked
					// after normal, so it wins if both are pressed at once.
					if (0 == myatn && 0 >= mydam) {
						if (btn[1, 5]) {
							myatn = 1;
						}
						// Special needs at least 10 power and ground contact, and uses up all the
						// power.
						if (10f <= mypow && 0 == myj && btn[1, 6]) {
							myatn = 2;
							mypow = 0f;
							bgWJ.DrawGuage (1);
						}
					}

					//移動
					if (0 >= mydam) {
						if (2 != myatn) {
							// Left wins if both directions are held.
							if (btn [0, 2]) {
								myh = -1;
								mycvx -= 0.125f;
							} else if (btn [0, 3]) {
								myh = 1;
								mycvx += 0.125f;
							} else if (0 != mycvx) {
								// Steps of 0.125 and speed caps of 3, 2.5, 2... mean friction
								// lands exactly on zero.
								mycvx -= System.Math.Sign (mycvx) * 0.125f;
							}
						} else {
							if (0 != mycvx) {
								mycvx -= System.Math.Sign (mycvx) * 0.125f;
							}
						}
						//リミッタ
						if (Mathf.Abs (mycvx) > 3f - mychr * 0.5f) {
							mycvx = System.Math.Sign (mycvx) * (3f - mychr * 0.5f);
						}
					} else {
						mycvx = 0;
					}

					//重力
					mycvy -= 0.25f;
					// Falling acceleration is capped at -6.5.
					if (mycvy < -6.5f) {
						mycvy = -6.5f;
					}

					//自機ダミータイマ処理メソッド
					if (0 < mydam) {
						mydam--;
					} else if (0 < mymutd) {
						mymutd--;
						if (Mathf.Abs (mymutd) % 2 == 0) {
							mySR.color = new Color (1f, 1f, 1f, 1f);
						} else {
							mySR.color = new Color (1f, 1f, 1f, 0f);
						}
					}

					//移動床
					if (mylift != null) {
						// Landing on a lift mid-jump plays the landing sound.
						if (myj == 1) {
							soundM.sePlay (5);
						}
						mycvy = 0;
						myj = 0;
						lip = mylift.GetComponent <Game_EnemyCtrl> ().GetVec ();
						myvx += lip.x;
						myvy += lip.y;
					}

					//ベクトル生成
					myvx += mycvx;
					myvy += mycvy;
					if (0 < mydam) {
						// While damaged, the player is pushed 0.75 a frame opposite to the facing
						// side.
						myvx -= myh * 0.75f;
					}

					//当たり判定
					shb = new Game_SpHitBG ().SpHitBG (-1, myx, myy, px, py, w, h, myvx, myvy, mycvx, mycvy);
					myx = shb.x;
					myy = shb.y;
					mycvx = shb.z;
					mycvy = shb.w;
					this.transform.position = new Vector3 ((myx - Game_FieldScrl.scrx - 200f) * 0.01f, (myy - Game_FieldScrl.scry - 120f) * 0.01f, 0);

					//アニメ番号セット
					if (0 < mydam) {
						anic = 21;
					} else if (0 == myj) {
						if (0 != myatn) {
							// For mychr 0 a normal attack shows 9 on frames 0 to 4, 10 on 5 to 9
							// and 11 after; special doubles these bounds.
							if (myatt < (mychr * 0.4 + 1) * myatn * 5) {
								anic = 9;
							} else if (myatt < (mychr * 0.4 + 1) * myatn * 10) {
								anic = 10;
							} else {
								anic = 11;
							}
						} else if (0 == mycvx && !btn[0, 2] && !btn[0, 3]) {
							anic = 0;
						} else {
							// Walking cycles 1, 2, 3, 2 at 8 frames each over 32 frames.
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
						}
					} else {
						if (0 != myatn) {
							if (myatt < (mychr * 0.4 + 1) * myatn * 5) {
								anic = 12;
							} else if (myatt < (mychr * 0.4 + 1) * myatn * 10) {
								anic = 13;
							} else {
								anic = 14;
							}
						} else {
							// Rising shows 4 and falling shows 5.
							if (0 < mycvy) {
								anic = 4;
							} else {
								anic = 5;
							}
						}
					}
					mySR.sprite = Chr [mychr * 22 + anic];
					if (myh == 1) {
						mySR.flipX = false;
					} else {
						mySR.flipX = true;
					}
				}
			}
		}
	}
}
