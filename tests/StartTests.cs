/*
 * Tests the first start and the opening. A fresh GameRun shows the story with its music and ads,
 * and the story can be tapped through into the first tutorial. Exit taps add mice until the
 * fifteenth advances the tutorial.
 */
using UnityEngine;
using Xunit;

/// <summary>The first start, the opening story, tapping the exit.</summary>
public class StartTests
{
	[Fact]
	public void FirstStartShowsTheOpeningStoryWithItsMusicAndAds()
	{
		var run = new GameRun();
		string printed = run.Printed();
		Assert.NotNull(run.Find("UI Root/UI/PopUpStoryOP(Clone)"));
		Assert.Contains("play BGM 2", printed);
		Assert.Contains("ad: banner 1 shown", printed);
		Assert.Contains("ad: icon 1 shown", printed);
		Assert.Equal("むかしむかし、あるところに\nりっぱな王国がありました。", run.Text("StoryTextLabel"));
		Assert.Equal("0体", run.Text("Label_NowMobNo"));
	}

	[Fact]
	public void OpeningStoryEndsInTutorialOneWithItsArrow()
	{
		var run = new GameRun();
		// Eleven taps reach the night line and lock TapBtn; OpeningStoryFrom(12) plays the rest,
		// setting OpFinish, and the story closes two seconds later into tutorial 1.
		run.Tap("TapBtn", 11, 1.2f);
		Assert.Equal("～その日の夜～", run.Text("StoryTextLabel"));
		Assert.False(run.Tappable("TapBtn"));
		run.Wait(1.5f);
		run.OpeningStoryFrom(12);
		Assert.Equal(1, PlayerPrefs.GetInt("OpFinish"));
		Assert.NotNull(run.Find("PopUpStoryOP(Clone)"));
		run.Wait(2f);
		Assert.Null(run.Find("PopUpStoryOP(Clone)"));
		Assert.NotNull(run.Find("UI Root/UI/Tutorial01(Clone)"));
		Assert.NotNull(run.Find("MainArea/TutorialArrow01(Clone)"));
	}

	[Fact]
	public void TappingTheExitAddsMiceAndTheFifteenthTapMovesTheTutorialOn()
	{
		var run = new GameRun(() => PlayerPrefs.SetInt("OpFinish", 1));
		Assert.False(run.Tappable("sub01/Product01/BtnBuy"));
		run.Tap("Exit");
		Assert.Equal(1UL, GameSettingMng.uGenerateMobNo);
		Assert.Equal(1UL, GameSettingMng.uTapNoHis);
		Assert.Equal("+1", run.Text("Exit/AddMobNo(Clone)"));
		Assert.NotNull(run.Find("MobArea/Mouse(Clone)"));
		run.Wait(1.5f);
		Assert.Null(run.Find("Exit/AddMobNo(Clone)"));
		// Fourteen more taps bring the count to 15, which moves Tutorial to 1, locks the exit and
		// opens the first buy button.
		run.Tap("Exit", 14, 0.1f);
		Assert.Equal(15UL, GameSettingMng.uGenerateMobNoAll);
		Assert.Equal(15UL, GameSettingMng.uTapMobNoHis);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.False(run.Tappable("Exit"));
		Assert.Null(run.Find("TutorialArrow01(Clone)"));
		Assert.True(run.Tappable("sub01/Product01/BtnBuy"));
		Assert.NotNull(run.Find("UI/Tutorial02(Clone)"));
	}
}
