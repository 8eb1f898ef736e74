// The start: does Unity's part for the game's scripts. It builds each scene's objects, runs frames,
// feeds input and prints what is seen and heard.
// dotnet run --project example -- [--touch] [SCENE] [STEP ...]
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main(string[] args)
	{
		bool touch = args.Contains("--touch");
		string[] rest = args.Where(a => a != "--touch").ToArray();
		// The first argument left after removing --touch is a scene only if it reads as no step,
		// meaning it has no colon and is not "show". For example, "game hold:right:30 show" loads
		// game, while "wait:60" loads rogo and then waits.
		bool named = rest.Length > 0 && !rest[0].Contains(':') && rest[0] != "show";
		Scenes.Start(named ? rest[0] : "rogo", touch);
		foreach (string step in rest.Skip(named ? 1 : 0))
			Scenes.Step(step);
	}
}

public static class Scenes
{
	/// <summary>
	/// The order matters to Step. Indexes 0 to 3 drive axes: left gives Arrow_X -1, right +1, up
	/// Arrow_Y -1, down +1. The rest become buttons with a capital first letter, such as "Jump". A
	/// name not listed gets index -1, which holds Arrow_X at 1.
	/// </summary>
	static readonly string[] keys = { "left", "right", "up", "down", "jump", "attack", "special", "pause" };
	/// <summary>
	/// Button i gets layer 8 + i in Game, matching mask ckLM[i]. This order is its own and not that
	/// of keys.
	/// </summary>
	static readonly string[] touchButtons = { "Button_UpArrow", "Button_DownArrow", "Button_LeftArrow", "Button_RightArrow", "Button_Jump", "Button_Attack", "Button_Special", "Button_Pause" };
	/// <summary>
	/// Each name is a public field of Game_EnemyCtrl filled by reflection in Game, with that many
	/// sprites. A name with no such field makes SetValue throw.
	/// </summary>
	static readonly (string, int)[] enemyArt = { ("Hikki_Chr", 2), ("JienJ_Chr", 1), ("JienF_Chr", 1), ("Matanki_Chr", 1), ("Maraler_Chr", 2), ("Youkanman_Chr", 2),
		("Lift_Chr", 1), ("Drink_Chr", 2), ("Boss1_Chr", 3), ("Boss2_Chr", 2), ("Boss3_Chr", 8), ("Boss4_Chr", 11), ("Boss2A_Chr", 1), ("Boss2B_Chr", 1),
		("Shot_Chr", 1), ("CopyRay_Chr", 1), ("Bullet_Chr", 1), ("Laser_Chr", 2), ("Nori_Chr", 1), ("Sword_Chr", 1), ("ShockW_Chr", 1), ("Clash_Chr", 8) };

	public static void Start(string scene, bool touch)
	{
		// The build callback must be set before Load, which calls it to create the scene's
		// objects.
		Application.buildScene = Build;
		Resources.root = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
		Input.touchSupported = touch;
		Application.Load(scene);
	}

	// wait:N, click:TAG, hold:KEYS:N, touch:TAGS:N, load:SCENE, show
	public static void Step(string step)
	{
		// A step with too few parts throws on the index, and a count that is not a number throws
		// in int.Parse.
		string[] part = step.Split(':');
		switch (part[0]) {
		case "wait":
			Frames(int.Parse(part[1]));
			break;
		case "click":
			// The mouse is down for exactly one frame, so GetMouseButtonDown is true only during
			// that frame's Updates. "none" clicks screen 0,0, which is world -2, -1.2.
			Input.mousePosition = part[1] == "none" ? new Vector3(0f, 0f, 0f) : ScreenPoint(part[1]);
			Input.mouseDown = true;
			Frames(1);
			Input.mouseDown = false;
			break;
		case "hold":
			// Keys join with '+'. For example, "hold:right+jump:30" sets Arrow_X to 1 and the
			// button Jump for 30 frames.
			foreach (string key in part[1].Split('+')) {
				int k = Array.IndexOf(keys, key);
				if (k < 4)
					Input.axes[k < 2 ? "Arrow_X" : "Arrow_Y"] = k % 2 == 0 ? -1f : 1f;
				else
					Input.buttons.Add(char.ToUpper(key[0]) + key.Substring(1));
			}
			Frames(int.Parse(part[2]));
			// Clearing after the frames keeps held input from leaking into later steps.
			Input.axes.Clear();
			Input.buttons.Clear();
			break;
		case "touch":
			// Each tag gives one touch at that object's screen point, held for the given frames.
			Input.touches = part[1].Split('+').Select(tag => new Touch { position = ScreenPoint(tag) }).ToArray();
			Frames(int.Parse(part[2]));
			Input.touches = new Touch[0];
			break;
		case "load":
			Application.Load(part[1]);
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown step " + step);
			break;
		}
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Application.Frame();
	}

	static Vector3 ScreenPoint(string tag)
	{
		// Find matches names. Button names each object after its tag, so tags work here, and a
		// missing name throws.
		Vector3 pos = GameObject.Find(tag).transform.position;
		// This inverts Camera.ScreenToWorldPoint. For example, Button_NewGame at world -1.4, 0.6
		// gives screen 60, 180.
		return new Vector3(pos.x / 0.01f + 200f, pos.y / 0.01f + 120f, 0f);
	}

	static void Show()
	{
		foreach (Text text in Object.FindObjectsOfType<Text>())
			Console.WriteLine(text.gameObject.name + ": " + text.text);
		foreach (CharParent chars in Object.FindObjectsOfType<CharParent>()) {
			string str = "";
			// Font sprites are named after their character, so joining the children's sprite names
			// reads back the drawn string.
			foreach (Transform child in chars.transform)
				str += child.GetComponent<SpriteRenderer>().sprite.name;
			Console.WriteLine(chars.gameObject.name + ": " + str);
		}
		// The staffroll scene also has My and BGParent_Main, so the Game_WarpJudge check is what
		// limits this part to the game scene.
		if (GameObject.Find("My") == null || GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>() == null)
			return;
		// Stage and area are printed counting from 1.
		Console.WriteLine("stage " + (Game_WarpJudge.stage + 1) + " area " + (Game_WarpJudge.area + 1) + " gamef " + Game_WarpJudge.gamef
			+ " lives " + Game_WarpJudge.zanki + " life " + Game_MyCtrl.mylife + " power " + Game_MyCtrl.mypow + " pause " + Game_WarpJudge.pausef);
		Console.WriteLine("my " + Game_MyCtrl.myx + " " + Game_MyCtrl.myy + " " + GameObject.Find("My").GetComponent<SpriteRenderer>().sprite.name);
		foreach (Game_EnemyCtrl enemy in Object.FindObjectsOfType<Game_EnemyCtrl>()) {
			Vector3 pos = enemy.GetPos();
			// An enemy may have no sprite yet, which prints "-".
			Console.WriteLine("enemy " + (enemy.GetComponent<SpriteRenderer>().sprite?.name ?? "-") + " " + pos.x + " " + pos.y);
		}
		if (Game_WarpJudge.bossob != null)
			Console.WriteLine("boss life " + Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>().GetLife());
	}

	/// <summary>
	/// Load calls this while loading is set, so AddComponent does not Awake here. Every Awake runs
	/// after the whole scene exists, letting scripts find each other.
	/// </summary>
	static void Build(string scene)
	{
		Console.WriteLine("scene " + scene);
		switch (scene) {
		case "rogo":
			Common();
			Make("RogoTimer").AddComponent<RogoTimer>();
			break;
		case "title":
			Common();
			Make("Title_ButtonCtrl").AddComponent<Title_ButtonCtrl>();
			Make("Copyright").AddComponent<Text>();
			Buttons("Button_NewGame", "Button_Continue", "Button_Manual", "Button_STest");
			break;
		case "ssel":
			Common();
			Make("SSel_ButtonCtrl").AddComponent<SSel_ButtonCtrl>();
			Chars("CharParent_SSelectNC");
			Buttons("Button_NewGame", "Button_Continue", "Button_Manual", "Button_STest", "Button_OK");
			break;
		case "stest":
			Common();
			Make("STest_ButtonCtrl").AddComponent<STest_ButtonCtrl>();
			Chars("CharParent_STestNC", "CharParent_BGMNC", "CharParent_SENC", "CharParent_BGMTrack", "CharParent_SETrack");
			Buttons("Button_OK", "Button_BNext", "Button_BPrev", "Button_BPlay", "Button_SNext", "Button_SPrev", "Button_SPlay");
			break;
		case "manual":
			Common();
			Make("Manual_ButtonCtrl").AddComponent<Manual_ButtonCtrl>();
			Chars("CharParent_SimpleMNC");
			break;
		case "over":
			Common();
			Make("Over_ButtonCtrl").AddComponent<Over_ButtonCtrl>();
			Chars("CharParent_GOverNC");
			Buttons("Button_Continue", "Button_OK");
			break;
		case "staffroll":
			Common();
			Make("StaffR_FieldScrl").AddComponent<StaffR_FieldScrl>().myChr = Art("myChr", 8);
			foreach (string name in new[] { "My", "Syobon", "Grill" })
				Make(name).AddComponent<SpriteRenderer>();
			Make("StaffRText").AddComponent<Text>();
			Make("BGParent_Main").AddComponent<BGParent>().chip = Art("chip", 44);
			Make("BGParent_Back").AddComponent<BGParent>().chip = Art("chip", 44);
			break;
		case "game":
			Common();
			Game();
			break;
		default:
			// Nothing is built, not even the camera.
			Console.WriteLine(scene + " is not part of this code: go on with load:SCENE");
			break;
		}
	}

	// A main camera, the fade and, where none has lived on, the SoundManager
	static void Common()
	{
		Make("Main Camera").AddComponent<Camera>();
		GameObject fade = Make("Fade");
		fade.AddComponent<Image>();
		fade.AddComponent<FadeChange>();
		if (GameObject.Find("SoundManager") == null) {
			GameObject sound = Make("SoundManager");
			SoundManager soundM = sound.AddComponent<SoundManager>();
			soundM.bgmSource = sound.AddComponent<AudioSource>();
			soundM.seSource = sound.AddComponent<AudioSource>();
			// Clips are named by index, such as bgm3 or se12, so the printed play lines show which
			// track the game chose.
			soundM.bgmtrack = Enumerable.Range(0, 8).Select(i => new AudioClip { name = "bgm" + i }).ToArray();
			soundM.setrack = Enumerable.Range(0, 20).Select(i => new AudioClip { name = "se" + i }).ToArray();
		}
	}

	static void Game()
	{
		// CharParent_Stage gets its Game_StageDraw, and the four game scripts share BGParent_Main
		// so each can reach the others with GetComponent.
		GameObject stage = Chars("CharParent_Stage");
		stage.AddComponent<Game_StageDraw>();
		GameObject main = Make("BGParent_Main");
		main.AddComponent<BGParent>().chip = Art("chip", 44);
		main.AddComponent<Game_StageInit>();
		main.AddComponent<Game_WarpJudge>().iconSpr = Art("iconSpr", 6);
		main.AddComponent<Game_FieldScrl>();
		Make("BGParent_Back").AddComponent<BGParent>().chip = Art("chip", 44);

		GameObject enemy = Make("Enemy");
		enemy.tag = "Enemy";
		// A scale of 0.01 lets collider sizes be given in pixels. The stub scales offset and size,
		// so My's box below is 0.14 by 0.24 world units.
		enemy.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
		enemy.AddComponent<SpriteRenderer>();
		enemy.AddComponent<BoxCollider2D>();
		Game_EnemyCtrl enemyC = enemy.AddComponent<Game_EnemyCtrl>();
		foreach ((string name, int n) in enemyArt)
			typeof(Game_EnemyCtrl).GetField(name).SetValue(enemyC, Art(name, n));
		// Unlisting keeps the template out of finds, Updates and triggers, so it never wakes.
		// Instantiate lists each copy and wakes it.
		enemy.Unlist();
		Make("EnemyParent").AddComponent<Game_EnemyBorn>().enemyOB = enemy;

		GameObject my = Make("My");
		my.tag = "My";
		my.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
		my.AddComponent<SpriteRenderer>();
		Collider(my, 0f, -2f, 14f, 24f);
		Game_MyCtrl myC = my.AddComponent<Game_MyCtrl>();
		myC.Chr = Art("Chr", 44);
		// Mask i is the single bit 1 << (8 + i). For example, i 0 gives 256, which picks
		// Button_UpArrow on layer 8 in OverlapPoint.
		myC.ckLM = Enumerable.Range(0, 8).Select(i => (LayerMask)(1 << (8 + i))).ToArray();
		GameObject liftCol = Make("LiftCol");
		liftCol.tag = "LiftCol";
		// As a child, LiftCol's world position is My's position plus its local one, so it follows
		// My.
		liftCol.transform.parent = my.transform;
		liftCol.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
		Collider(liftCol, 0f, -14f, 12f, 4f);

		// This makes MyLife_0 to MyLife_7, MyPower_0 to MyPower_9 and BossLife_0 to BossLife_19.
		foreach ((string name, int n) in new[] { ("MyLife_", 8), ("MyPower_", 10), ("BossLife_", 20) })
			for (int i = 0; i < n; i++)
				Make(name + i).AddComponent<SpriteRenderer>();
		foreach (string name in new[] { "BossIcon", "BossGuage", "MyIcon" })
			Make(name).AddComponent<SpriteRenderer>();
		Chars("CharParent_Zanki");
		GameObject panel = Make("Panel_B");
		panel.AddComponent<CanvasRenderer>();
		panel.AddComponent<Image>();
		for (int i = 0; i < 8; i++) {
			// The buttons run from x -1.75 to 1.75 in steps of 0.5 along y -1.05, near the bottom
			// of the 2.4-high screen.
			GameObject button = Button(touchButtons[i], -1.75f + i * 0.5f, -1.05f);
			button.layer = 8 + i;
		}
	}

	static GameObject Make(string name)
	{
		return new GameObject(name);
	}

	static Sprite[] Art(string name, int n)
	{
		// For example, Art("Chr", 44) makes Chr0 to Chr43, so Show prints which frame is shown.
		return Enumerable.Range(0, n).Select(i => new Sprite { name = name + i }).ToArray();
	}

	/// <summary>
	/// Each name gets 64 glyphs, from space up to '_', named by their character. Only the last
	/// object made is returned, or null for no names.
	/// </summary>
	static GameObject Chars(params string[] names)
	{
		GameObject chars = null;
		foreach (string name in names) {
			chars = Make(name);
			chars.AddComponent<CharParent>().font = Enumerable.Range(0, 64).Select(i => new Sprite { name = ((char)(' ' + i)).ToString() }).ToArray();
		}
		return chars;
	}

	static void Buttons(params string[] tags)
	{
		for (int i = 0; i < tags.Length; i++)
			Button(tags[i], -1.4f + i % 4 * 0.93f, 0.6f - i / 4 * 0.6f);
	}

	static GameObject Button(string tag, float x, float y)
	{
		GameObject button = Make(tag);
		button.tag = tag;
		button.transform.position = new Vector3(x, y, 0f);
		button.AddComponent<SpriteRenderer>();
		// This is 0.4 by 0.2 world units at scale 1, or 40 by 20 screen pixels.
		Collider(button, 0f, 0f, 0.4f, 0.2f);
		return button;
	}

	static void Collider(GameObject go, float x, float y, float w, float h)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.offset = new Vector2(x, y);
		box.size = new Vector2(w, h);
	}
}
