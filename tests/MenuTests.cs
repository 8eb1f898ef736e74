/*
 * Each test drives a menu scene through Play with clicks and waits, then checks which scene was
 * printed and the values left in Game_WarpJudge.stage and zanki. Most tests assert that the next
 * scene has not appeared one frame too early, which pins down the exact length of the fade-out.
 */
using System;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LogoGoesToTheTitleAfter240Frames()
	{
		Assert.DoesNotContain("scene title", Play.Run("rogo wait:239"));
		Assert.Contains("scene title", Play.Then("wait:1"));
	}

	[Fact]
	public void TitleShowsTheCopyrightToThisYear()
	{
		// The year comes from the clock, so the expected string changes each year.
		Assert.Contains("Copyright: (C) Pixelwright 2017-" + DateTime.Now.Year, Play.Run("title wait:1 show"));
	}

	[Theory]
	[InlineData("Button_NewGame", "csel", 0, 5)]
	[InlineData("Button_Continue", "ssel", 2, 5)]
	[InlineData("Button_Manual", "manual", 2, 1)]
	[InlineData("Button_STest", "stest", 2, 1)]
	public void TitleButtonLeadsToItsScene(string button, string scene, int stage, int lives)
	{
		// Stage 2 and 1 life are preset so the test can tell which buttons reset them: New Game
		// sets both, Continue sets only the lives.
		Game_WarpJudge.stage = 2;
		Game_WarpJudge.zanki = 1;
		Assert.DoesNotContain("scene " + scene, Play.Run("title click:" + button + " wait:74"));
		Assert.Contains("scene " + scene, Play.Then("wait:1"));
		Assert.Equal(stage, Game_WarpJudge.stage);
		Assert.Equal(lives, Game_WarpJudge.zanki);
	}

	[Fact]
	public void ClickOnNoButtonChangesNothing()
	{
		// Trim leaves only the opening scene line, showing that nothing else was printed.
		Assert.Equal("scene title", Play.Run("title click:none wait:100").Trim());
	}

	[Fact]
	public void StageSelectSetsTheStageOrGoesBackToTheTitle()
	{
		Assert.Contains("scene csel", Play.Run("ssel click:Button_Manual wait:75"));
		Assert.Equal(2, Game_WarpJudge.stage);
		Assert.Contains("scene title", Play.Run("ssel click:Button_OK wait:75"));
	}

	[Fact]
	public void SoundTestWrapsPlaysAndStops()
	{
		// Prev from the first track wraps to BGM 08, which plays bgm7, and to SE 19.
		string output = Play.Run("stest click:Button_BPrev click:Button_BPlay click:Button_SPrev click:Button_SPlay show");
		Assert.Contains("CharParent_BGMTrack: 08", output);
		Assert.Contains("play bgm7 0.5", output);
		Assert.Contains("CharParent_SETrack: 19", output);
		Assert.Contains("one-shot se19 0.75", output);
		// Next from 08 wraps back to 00; pressing Play there stops bgm7 instead of starting a
		// track.
		output = Play.Then("click:Button_BNext click:Button_BPlay click:Button_SNext click:Button_SPlay show");
		Assert.Contains("CharParent_BGMTrack: 00", output);
		Assert.Contains("stop bgm7", output);
		Assert.Contains("CharParent_SETrack: 00", output);
		Assert.Contains("one-shot se0 0.75", output);
		Assert.Contains("scene title", Play.Then("click:Button_OK wait:75"));
	}

	[Fact]
	public void ManualGoesToTheTitleOnAClick()
	{
		Assert.Contains("scene title", Play.Run("manual click:none wait:46"));
	}

	[Fact]
	public void GameOverContinuesWithFiveLivesOrStopsForTheTitle()
	{
		// Starting at zanki 0 shows that Continue restores it to 5.
		Game_WarpJudge.zanki = 0;
		string output = Play.Run("over click:Button_Continue wait:105");
		Assert.Contains("play bgm7 0.5", output);
		Assert.Contains("scene game", output);
		Assert.Equal(5, Game_WarpJudge.zanki);
		output = Play.Run("over click:Button_OK wait:105");
		Assert.Contains("stop bgm7", output);
		Assert.Contains("scene title", output);
	}
}
