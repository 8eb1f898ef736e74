/*
 * Each test starts a scene through Play.Run with a command line, adds frames with Play.Then, and
 * asserts on the printed text and on the game's static fields, which carry state from one step to
 * the next. Game sets the stage, the lives and a fixed random seed before loading, so enemy
 * behaviour repeats from run to run. Place moves the player directly so a test can reach a wall,
 * gate, spike or drink without walking there. Because these statics are shared, the tests rely on
 * running one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	// Stage (from 0) with 5 lives, past the fade-in
	static string Game(int stage, string steps = "show", string options = "")
	{
		// Both fields are static and survive between tests, so they are reset here before every
		// load.
		Game_WarpJudge.stage = stage;
		Game_WarpJudge.zanki = 5;
		// Seed 1 makes the random choices identical on every run, so frame counts and positions in
		// the asserts stay stable.
		Random.InitState(1);
		// Options such as "--touch " go before "game"; the 40 waited frames pass the fade-in
		// before the caller's steps run.
		return Play.Run(options + "game wait:40 " + steps);
	}

	static void Place(float x, float y)
	{
		Game_MyCtrl.myx = x;
		Game_MyCtrl.myy = y;
		// The speeds are cleared too, otherwise the player would keep the momentum it had before
		// the jump.
		Game_MyCtrl.mycvx = Game_MyCtrl.mycvy = 0f;
	}

	static SpriteRenderer Chip(string layer, int index)
	{
		// Returns the SpriteRenderer of the index-th child of the named layer.
		return GameObject.Find(layer).transform.Cast<Transform>().ElementAt(index).GetComponent<SpriteRenderer>();
	}

	static float Enemy(string sprite)
	{
		// Single throws unless exactly one enemy shows that sprite; the ?. skips enemies that have
		// no sprite.
		return Object.FindObjectsOfType<Game_EnemyCtrl>().Single(e => e.GetComponent<SpriteRenderer>().sprite?.name == sprite).GetPos().x;
	}

	static void NextArea()
	{
		// Puts the player 7 short of fldw * 16 at the current height; the 70 frames give the next
		// area time to load.
		Place(Game_StageInit.fldw * 16 - 7, Game_MyCtrl.myy);
		Play.Then("wait:70");
	}

	[Fact]
	public void AreaStartDrawsTheMapBannerLivesLifeAndPlaysItsBgm()
	{
		string output = Game(0);
		Assert.Contains("play bgm0 0.5 loop", output);
		Assert.Contains("CharParent_Stage: STAGE1_1", output);
		Assert.Contains("CharParent_Zanki: 4", output);
		// 56 * 15 = 840 chips; child 784 (14 * 56) is the first of the last run of 56 and is
		// expected to be hidden.
		Assert.Equal(56 * 15, GameObject.Find("BGParent_Main").transform.Cast<Transform>().Count());
		Assert.True(Chip("BGParent_Main", 0).enabled);
		Assert.Equal("chip4", Chip("BGParent_Main", 0).sprite.name);
		Assert.False(Chip("BGParent_Main", 14 * 56).enabled);
		Assert.Equal("chip39", Chip("BGParent_Back", 0).sprite.name);
		Assert.All(Enumerable.Range(0, 8), i => Assert.Equal(1f, GameObject.Find("MyLife_" + i).GetComponent<SpriteRenderer>().color.r));
		// The enemies stand where they are from their birth, through the fade-in
		Play.Run("game wait:1");
		Assert.All(Object.FindObjectsOfType<Game_EnemyCtrl>(), e => Assert.Equal(new Vector3((e.GetPos().x - Game_FieldScrl.scrx - 200f) * 0.01f, (e.GetPos().y - Game_FieldScrl.scry - 120f) * 0.01f, 0f), e.transform.position));
	}

	[Fact]
	public void RightWalksAndScrolls()
	{
		Game(0, "hold:right:60");
		Assert.True(Game_MyCtrl.myx > 300f);
		Assert.True(Game_FieldScrl.scrx > 0);
		Assert.Equal(46f, Game_MyCtrl.myy);
	}

	[Fact]
	public void JumpRisesHigherWhenHeldAndLands()
	{
		// Both runs last 20 frames (1 held plus 19 waited, or 20 held), so the two heights are
		// compared at the same moment.
		Game(0, "hold:jump:1 wait:19");
		float tapped = Game_MyCtrl.myy;
		Game(0, "hold:jump:20");
		float held = Game_MyCtrl.myy;
		Assert.True(tapped > 46f);
		Assert.True(held > tapped);
		Play.Then("wait:60");
		Assert.Equal(46f, Game_MyCtrl.myy);
		Assert.Equal(0, Game_MyCtrl.myj);
	}

	[Fact]
	public void AttackShotDefeatsAnEnemyAndAddsPower()
	{
		// After one frame facing left, the attack puts Shot_Chr0 into the printed state.
		Assert.Contains("enemy Shot_Chr0", Game(0, "hold:left:1 hold:attack:1 wait:12 show"));
		Assert.DoesNotContain("Hikki", Play.Then("wait:40 show"));
		Assert.Equal(1f, Game_MyCtrl.mypow);
	}

	[Fact]
	public void SpecialAtFullPowerFiresCopyRayAndEmptiesTheGauge()
	{
		// At the starting power, special fires nothing; the same input at power 10 fires CopyRay.
		Assert.DoesNotContain("CopyRay", Game(0, "hold:special:1 wait:25 show"));
		Game_MyCtrl.mypow = 10f;
		Assert.Contains("enemy CopyRay_Chr0", Play.Then("hold:special:1 wait:25 show"));
		Assert.Equal(0f, Game_MyCtrl.mypow);
	}

	[Fact]
	public void PauseStopsPlayerAndEnemiesUntilPressedAgain()
	{
		Game(0, "hold:pause:1");
		float myx = Game_MyCtrl.myx, hikki = Enemy("Hikki_Chr0");
		Play.Then("hold:right:30");
		Assert.True(Game_WarpJudge.pausef);
		Assert.Equal(myx, Game_MyCtrl.myx);
		Assert.Equal(hikki, Enemy("Hikki_Chr0"));
		Play.Then("hold:pause:1 hold:right:30");
		Assert.False(Game_WarpJudge.pausef);
		Assert.True(Game_MyCtrl.myx > myx);
	}

	[Fact]
	public void TouchButtonsMoveAndJump()
	{
		Game(0, "touch:Button_RightArrow:30", "--touch ");
		Assert.True(Game_MyCtrl.myx > 220f);
		Play.Then("touch:Button_Jump:10");
		Assert.True(Game_MyCtrl.myy > 60f);
	}

	[Fact]
	public void WallAndCeilingStop()
	{
		Game(0);
		Place(380f, 46f);
		Play.Then("hold:right:30");
		// Expects the wall to stop the player within a pixel of 26 * 16 - 7 = 409.
		Assert.InRange(Game_MyCtrl.myx, 26 * 16 - 8, 26 * 16 - 6);
		Place(520f, 46f);
		Play.Then("hold:jump:2");
		// Two frames of jump reach a ceiling, which caps myy at 64 - 10 = 54.
		Assert.Equal(64 - 10, Game_MyCtrl.myy);
	}

	[Fact]
	public void GateHoldsFromAboveAndLetsThroughFromBelow()
	{
		Game(0);
		Place(616f, 140f);
		Play.Then("wait:20");
		// Falling from 140, the player comes to rest on the gate at 110.
		Assert.Equal(110f, Game_MyCtrl.myy);
		Place(616f, 46f);
		Play.Then("hold:jump:24 wait:40");
		Assert.Equal(110f, Game_MyCtrl.myy);
	}

	[Fact]
	public void SpikesTakeALifePointAndKnockBack()
	{
		Game(0);
		Place(712f, 56f);
		Play.Then("wait:10");
		Assert.Equal(7, Game_MyCtrl.mylife);
		Assert.True(Game_MyCtrl.myy > 56f);
		Assert.True(Game_MyCtrl.myx < 712f);
	}

	[Fact]
	public void MissWithLivesLeftRestartsTheAreaWithOneFewer()
	{
		Game(0);
		Place(784f, 46f);
		Play.Then("wait:30");
		Assert.True(Game_WarpJudge.missf);
		Assert.Equal(0.5f, GameObject.Find("MyLife_0").GetComponent<SpriteRenderer>().color.r);
		// The zanki banner shows one fewer than zanki, so 4 lives left prints 3.
		Assert.Contains("CharParent_Zanki: 3", Play.Then("wait:230 show"));
		Assert.Equal(4, Game_WarpJudge.zanki);
		Assert.Equal(8, Game_MyCtrl.mylife);
		Assert.Equal(200f, Game_MyCtrl.myx);
	}

	[Fact]
	public void MissWithNoLivesLeftIsGameOver()
	{
		Game(0);
		Game_WarpJudge.zanki = 1;
		Place(784f, 46f);
		Assert.Contains("scene over", Play.Then("wait:260"));
	}

	[Fact]
	public void EnemyContactTakesALifePointThen120FramesWithoutHarm()
	{
		Game(0, "wait:140");
		Assert.Equal(7, Game_MyCtrl.mylife);
		Play.Then("wait:120");
		Assert.Equal(7, Game_MyCtrl.mylife);
	}

	[Fact]
	public void DrinksGiveLife()
	{
		Game(0);
		Game_MyCtrl.mylife = 4;
		// Tile centres: 52 * 16 + 8 = 840 raises life from 4 to 7, and 54 * 16 + 8 = 872 raises it
		// from 1 to 8.
		Place(52 * 16 + 8, 46f);
		Play.Then("wait:3");
		Assert.Equal(7, Game_MyCtrl.mylife);
		Game_MyCtrl.mylife = 1;
		Place(54 * 16 + 8, 46f);
		Play.Then("wait:3");
		Assert.Equal(8, Game_MyCtrl.mylife);
	}

	[Fact]
	public void LiftCarriesThePlayerStandingOnIt()
	{
		Game(0);
		NextArea();
		Place(360f, 50f);
		Play.Then("wait:10");
		Assert.NotNull(Game_MyCtrl.mylift);
		float myx = Game_MyCtrl.myx;
		Play.Then("wait:20");
		// 20 frames on the lift add exactly 20 to myx.
		Assert.Equal(myx + 20f, Game_MyCtrl.myx);
	}

	[Fact]
	public void PastTheRightEdgeTheNextAreaStarts()
	{
		Game(0);
		NextArea();
		Assert.Equal(1, Game_WarpJudge.area);
		Assert.Contains("CharParent_Stage: STAGE1_2", Play.Then("show"));
	}

	[Fact]
	public void ShutterClosesBehindAndTheBossDeathOpensTheExitToClear()
	{
		Game(1);
		NextArea();
		NextArea();
		Place(320f, 78f);
		Play.Then("wait:1");
		// fld is indexed as row * 32 + column, so this is row 13, column 8, and it is expected to
		// change to 2 once the player enters.
		Assert.Equal(2, Game_StageInit.fld[13 * 32 + 8]);
		GameObject boss = Game_WarpJudge.bossob;
		Play.Then("hold:attack:1 wait:20");
		Assert.Equal(19f, boss.GetComponent<Game_EnemyCtrl>().GetLife());
		Assert.Equal(0.5f, GameObject.Find("BossLife_19").GetComponent<SpriteRenderer>().color.r);
		Assert.Equal(1f, GameObject.Find("BossLife_18").GetComponent<SpriteRenderer>().color.r);
		Assert.Equal(2, Game_StageInit.fld[3 * 32 + 4]);
		// The 20-round cap keeps the loop finite if the boss outlives the attacks.
		for (int i = 0; i < 20 && boss.GetComponent<Game_EnemyCtrl>().GetLife() > 0; i++)
			Play.Then("wait:60 hold:attack:1 wait:20");
		Assert.Equal(0, Game_StageInit.fld[3 * 32 + 4]);
		Place(80f, 78f);
		Assert.Contains("scene clear", Play.Then("hold:right:250 wait:40"));
	}

	[Fact]
	public void LastBossHoversAtTheTopOfItsJumpDriftingAThirtySecondAFrame()
	{
		Game(3);
		for (int i = 0; i < 7; i++)
			NextArea();
		Play.Then("wait:1");
		Game_EnemyCtrl boss = Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>();
		// The jumps that drop bombs: 3 forward, 5 backward
		for (int i = 0; i < 2000 && (boss.GetAct(1) != 3f && boss.GetAct(1) != 5f || boss.GetAct(2) != 20f); i++)
			Play.Then("wait:1");
		Vector3 before = boss.GetPos();
		Play.Then("wait:1");
		Assert.Equal(before.y, boss.GetPos().y);
		// 1f / 32 = 0.03125 of horizontal drift in one frame, with no vertical change.
		Assert.Equal(1f / 32, Mathf.Abs(boss.GetPos().x - before.x));
	}

	[Fact]
	public void StaffRollShowsTheStaffInOrderAndEndsInEndphoto()
	{
		string output = Play.Run("staffroll wait:240 show");
		foreach (string staff in new[] { "MONA'S ADVENTURE", "Planner", "Main Programmer", "Graphic Designer", "Stage Editor", "Sound Editor", "Special Thanks" }) {
			Assert.Contains("StaffRText: " + staff, output);
			// Each heading is checked first; the next one is expected after 480 more frames.
			output = Play.Then("wait:480 show");
		}
		Assert.Contains("scene endphoto", Play.Then("wait:300"));
	}
}
