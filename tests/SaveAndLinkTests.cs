/*
 * Tests the earned boost across restarts, quitting and reloading with offline loss, the reset, the
 * outbound links, the review reward and the attic mice. Several tests quit a run and build a new
 * one on the same SaveFile, so later asserts read what the earlier run saved.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The boost, save and load, the links, the review bonus, the attic.</summary>
public class SaveAndLinkTests
{
	[Fact]
	public void TheSocialLinkEarnsTheNextStartsBoostWhoseTimeLeftIsKeptOnPause()
	{
		var run = new GameRun(GameRun.PastTutorial);
		run.Tap("BtnShop");
		Assert.True(run.Tappable("SocialBtn"));
		Assert.False(run.Find("SocialBtn/nextBoostTimeLable").activeSelf);
		// The LINE button sets PreBonusFlg at once; the URL opens and both screens close after
		// about a second.
		run.Tap("SocialBtn").Tap("PopUpSocial(Clone)/LineBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("PreBonusFlg"));
		run.Wait(1.1f);
		Assert.Contains("open URL: " + GameSettingMng.AndroidLineUrl, run.Printed());
		Assert.Null(run.Find("DruggableShop"));
		Assert.Null(run.Find("PopUpSocial(Clone)"));
		run.Do("quit");

		// The next start on the same save turns the earned boost on: multiplier 1.5, green channel
		// 210/255 and a scale tween, with PreBonusFlg cleared.
		run = new GameRun(saveFile: run.SaveFile);
		Assert.True(GameSettingMng.bBonusFlg);
		Assert.Equal(1.5, GameSettingMng.dAddBonus);
		Assert.NotNull(run.Find("UI/BoostEffect(Clone)"));
		Assert.Equal(210 / 255f, run.Get<UILabel>("Label_NowMobAdd").color.g, 3);
		Assert.True(run.Get<TweenScale>("Label_NowMobAdd").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("PreBonusFlg"));
		long endTime = long.Parse(PlayerPrefs.GetString("BonusEndTime"));
		// BonusEndTime is set about three hours ahead in seconds; the 5-second margin allows for
		// the start's own time.
		Assert.InRange(endTime - DateTime.Now.Ticks / 10000000, 3 * 3600 - 5, 3 * 3600);
		run.Tap("BtnShop").Wait(1f);
		Assert.False(run.Tappable("SocialBtn"));
		Assert.Equal("Button_Boost_ON", run.Sprite("SocialBtn"));
		Assert.Equal("残り2分58秒", run.Text("SocialBtn/nextBoostTimeLable"));
		// The label read 2 min 58 s a second earlier, so 58 more seconds leave about 120 s, which
		// pause stores in BonusRemainTime.
		run.Wait(58f).Do("pause");
		float left = PlayerPrefs.GetFloat("BonusRemainTime");
		Assert.InRange(left, 119f, 121f);

		// On reload the end time is unchanged and the stored time left runs down: still on 0.3 s
		// before it ends, off 0.2 s after.
		run = new GameRun(saveFile: run.SaveFile);
		Assert.True(GameSettingMng.bBonusFlg);
		Assert.Equal(endTime, long.Parse(PlayerPrefs.GetString("BonusEndTime")));
		run.Wait(left - 0.3f);
		Assert.True(GameSettingMng.bBonusFlg);
		run.Wait(0.5f);
		Assert.False(GameSettingMng.bBonusFlg);
	}

	[Fact]
	public void QuitSavesPastTheTutorialAndTheNextStartLoadsAndCreditsTheHoursAway()
	{
		var run = new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetString("AppQuietMobNo", "1000"); });
		// Three exit taps on 1000 saved mice are saved as 1004, with a tap history of 3.
		run.Tap("Exit", 3);
		GameSettingMng.iDefeatMonstarHave = 5;
		run.Do("quit");
		Assert.Equal("1004", PlayerPrefs.GetString("AppQuietMobNo"));
		Assert.Equal("3", PlayerPrefs.GetString("TapNoHis"));
		PlayerPrefs.SetString("ApplicationQuitTime", (DateTime.Now.Ticks - TimeSpan.FromHours(2.5).Ticks).ToString());
		PlayerPrefs.Save();

		run = new GameRun(saveFile: run.SaveFile);
		Assert.Equal(3UL, GameSettingMng.uTapNoHis);
		Assert.Equal(3, GameSettingMng.iDefeatMonstarHave);
		Assert.Equal(3, PlayerPrefs.GetInt("DefeatMonstarHave"));
		Assert.Equal(2UL, GameSettingMng.uMonstarAtkNo);
		ulong after = 1004;
		// Each whole hour away applies ten rounds of removing floor(count × fReducePerLv01); the
		// new count is the remainder plus one, the all-time total 5 plus the mice removed.
		for (int visit = 0; visit < 2; visit++)
			for (int i = 0; i < 10; i++) after -= (ulong)Math.Floor(after * GameSettingMng.fReducePerLv01);
		Assert.Equal(after + 1, GameSettingMng.uGenerateMobNo);
		Assert.Equal(5 + (1004 - after), GameSettingMng.uGenerateMobNoAll);

		// The first tap shows a cancel sprite, the second a plus sprite, and the third clears the
		// save so the next start replays the opening story.
		run.Tap("UI/Status/ResetBtn");
		Assert.Equal("Button_ZoomCancel", run.Sprite("ResetBtn"));
		run.Tap("ResetBtn");
		Assert.Equal("Button_Plus", run.Sprite("ResetBtn"));
		run.Tap("ResetBtn").Do("quit");
		Assert.False(PlayerPrefs.HasKey("Tutorial"));
		run = new GameRun(saveFile: run.SaveFile);
		Assert.NotNull(run.Find("PopUpStoryOP(Clone)"));

		run.Do("quit");
		Assert.False(PlayerPrefs.HasKey("OpFinish"));
	}

	[Fact]
	public void TheLinksOpenTheirUrls()
	{
		var run = new GameRun(GameRun.PastTutorial);
		run.Tap("BtnStatus");
		Assert.True(run.Find("DruggableStatus/Banners").activeSelf);
		// Reading the output here leaves only the five taps' lines for the exact comparison below.
		run.Printed();
		run.Tap("DruggableStatus/ReviewBtn").Tap("Banner_AliceEscape").Tap("Banner_AkazukinEscape").Tap("DruggableStatus/TwitterBtn").Tap("DruggableStatus/LineBtn");
		Assert.Equal(string.Join("\n", "open URL: " + GameSettingMng.AndroidReviewUrl, "open URL: " + GameSettingMng.AndroidAliceEscapeUrl,
			"open URL: " + GameSettingMng.AndroidAkazukinEscapeUrl, "open URL: " + GameSettingMng.AndroidTwitterUrl, "open URL: " + GameSettingMng.AndroidLineUrl, ""), run.Printed());
		Assert.Equal(1, PlayerPrefs.GetInt("ReviewFlg"));
		run.Get<GamePlayMng>("UI Root").callAppURL(new[] { "Unknown" });
		run.Tap("DruggableStatus/URL_Label");
		Assert.Equal("log: Clicked on: http://localhost/support\nopen URL: http://localhost/support\n", run.Printed());
		run.Tap("BtnHome").Tap("WallAdBtn");
		Assert.Contains("ad: wall 1 shown", run.Printed());
	}

	[Fact]
	public void AFinishedReviewGivesThreeHundredMiceOnce()
	{
		// A ReviewFlg of 1 at start pays 300 mice (10 + 300 + 1 = 311) and moves the flag to 2, so
		// the next start shows no popup.
		var run = new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetString("AppQuietMobNo", "10"); PlayerPrefs.SetInt("ReviewFlg", 1); });
		Assert.NotNull(run.Find("UI/PopUpReviewComp(Clone)"));
		Assert.Equal(311UL, GameSettingMng.uGenerateMobNo);
		Assert.Equal(2, PlayerPrefs.GetInt("ReviewFlg"));
		run.Tap("PopUpReviewComp(Clone)/CloseBtn").Wait(0.1f);
		Assert.Null(run.Find("PopUpReviewComp(Clone)"));
		run.Tap("BtnStatus");
		Assert.Equal("Button_review2", run.Sprite("DruggableStatus/ReviewBtn"));
		run.Do("quit");
		run = new GameRun(saveFile: run.SaveFile);
		Assert.Null(run.Find("PopUpReviewComp(Clone)"));
	}

	[Fact]
	public void TheAtticMiceWanderForGoodUnderThePictureOfTheBestExit()
	{
		var run = new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetInt("ItemExit02", 2); PlayerPrefs.SetInt("ItemExit03", 2); });
		Transform attic = run.Find("MainArea/Attic").transform;
		Assert.Equal("top_back3", run.Sprite("MainArea/Attic"));
		Assert.Equal(4, attic.GetChildCount());
		// With ItemExit02 and 03 at 2 the attic uses top_back3; each minute every one of the four
		// mice gets a new tween target with y between 250 and 290.
		for (int minute = 0; minute < 3; minute++)
		{
			Vector3[] targets = new Vector3[4];
			for (int i = 0; i < 4; i++) targets[i] = attic.GetChild(i).GetComponent<TweenPosition>().to;
			run.Wait(60f);
			Assert.Equal(4, attic.GetChildCount());
			for (int i = 0; i < 4; i++)
			{
				TweenPosition tween = attic.GetChild(i).GetComponent<TweenPosition>();
				Assert.NotEqual(targets[i], tween.to);
				Assert.InRange(tween.to.y, 250f, 290f);
			}
		}
	}
}
