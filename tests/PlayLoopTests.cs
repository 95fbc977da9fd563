/*
 * Runs the main loop from prepared saves and watches it over game time: mice spawned at the exit
 * wander and fade once over the display cap, the count grows ten times a second by the owned
 * products' rate, monster visits fill a four-slot history, the tutorial steps from 1 to 8, and the
 * footer switches screens. Timing settings are written into GameSettingMng statics inside the
 * saved action so the loop starts with them; GameRun puts statics back at each new run, so a
 * second run in a test does not inherit them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Mice by themselves, mice per second, the monster, the tutorial, the footer screens.</summary>
public class PlayLoopTests
{
	/// <summary>
	/// Builds a fresh list of MobArea's children on each call, so removed mice drop out of the next
	/// one.
	/// </summary>
	private static GameObject[] Mice(GameRun run) =>
		Enumerable.Range(0, run.Find("MobArea").transform.GetChildCount()).Select(i => run.Find("MobArea").transform.GetChild(i).gameObject).ToArray();

	[Fact]
	public void TheExitSpawnsMiceThatWanderAndFadeOutPastTheCap()
	{
		var run = new GameRun(() => { GameRun.PastTutorial(); GameSettingMng.fGenetateMonstarInterval = 1000f; });
		Assert.Single(Mice(run));
		Assert.Equal(1, GameSettingMng.iDisplayMobNo);
		Assert.Equal(1UL, GameSettingMng.uGenerateMobNo);
		Assert.False(Mice(run)[0].GetComponent<TweenAlpha>().enabled);
		run.Wait(1.5f);
		Vector3 landed = Mice(run)[0].transform.localPosition;
		Assert.Equal(100f, Mice(run)[0].GetComponent<TweenPosition>().from.y);
		run.Wait(1.5f);
		Assert.NotEqual(landed, Mice(run)[0].transform.localPosition);
		Assert.Equal(2, Mice(run).Length);
		Assert.Equal(2UL, GameSettingMng.uGenerateMobNo);

		// Lowering the level-1 cap to 1 while two mice are shown puts the next spawn over the cap.
		GameSettingMng.iDisplayMobNoLv01 = 1;
		GameObject first = Mice(run)[0];
		run.Wait(3f);
		GameObject over = Mice(run).Single(m => m.tag == "TapMob");
		Assert.True(over.GetComponent<TweenAlpha>().enabled);
		// The over-cap mouse is tagged TapMob and fading while the display count stays 2; the last
		// assertion shows TapMob mice are left out of that count.
		Assert.Equal(2, GameSettingMng.iDisplayMobNo);
		run.Wait(1f);
		Assert.DoesNotContain(over, Mice(run));
		for (int i = 0; i < 60 && Mice(run).Contains(first); i++) run.Wait(1f);
		Assert.DoesNotContain(first, Mice(run));
		Assert.Equal(Mice(run).Count(m => m.tag != "TapMob"), GameSettingMng.iDisplayMobNo);
	}

	[Fact]
	public void TheCountGrowsTenTimesASecondByTheRateOfTheProductsOwned()
	{
		var run = new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetInt("ItemProduct02", 1); PlayerPrefs.SetInt("ItemProductHave02", 25); });
		Assert.Equal("25.0 /秒", run.Text("Label_NowMobAdd"));
		Assert.Equal(GameSettingMng.iDisplayMobNoLv02, GameSettingMng.iDisplayMaxMobNo);
		// At 25 per second and ten ticks a second each tick adds 2.5; the count gains 2 after one
		// tick, 5 after two and 25 after ten, so the half mice carry over instead of being
		// dropped, which would give 2, 4 and 20.
		run.Wait(0.9f);
		ulong before = GameSettingMng.uGenerateMobNo;
		run.Wait(0.1f);
		Assert.Equal(before + 2, GameSettingMng.uGenerateMobNo);
		run.Wait(0.1f);
		Assert.Equal(before + 5, GameSettingMng.uGenerateMobNo);
		run.Wait(0.8f);
		Assert.Equal(before + 25, GameSettingMng.uGenerateMobNo);
		Assert.Equal(Label.WithComma(GameSettingMng.uGenerateMobNo) + "体", run.Text("Label_NowMobNo"));

		// Raising the units to 40 with a 1.5 bonus gives 60.0 per second once the label
		// recomputes, and the display cap moves to level 3.
		GameSettingMng.dItemProductHave02 = 40;
		GameSettingMng.dAddBonus = 1.5;
		run.Get<Label>("Label_NowMobAdd").dispAddSecoundMob();
		Assert.Equal("60.0 /秒", run.Text("Label_NowMobAdd"));
		Assert.Equal(GameSettingMng.iDisplayMobNoLv03, GameSettingMng.iDisplayMaxMobNo);
	}

	[Fact]
	public void TheMonsterAttacksLeavesOrIsDrivenOffAndEachVisitIsSaved()
	{
		var run = new GameRun(() =>
		{
			GameRun.PastTutorial();
			PlayerPrefs.SetString("AppQuietMobNo", "1000");
			for (int i = 0; i < 4; i++)
			{
				PlayerPrefs.SetString("ReduceTotalmob0" + i, "GEKITAI");
				PlayerPrefs.SetString("AppearTime0" + i, "0");
				PlayerPrefs.SetInt("mobNo" + i, 1);
			}
			PlayerPrefs.SetString("ReduceTotalmob00", "oldest");
			// First monster after 1 s, later intervals fixed at 4 s, and each visit lasting 9 s.
			GameSettingMng.fGenetateMonstarInterval = 1f;
			GameSettingMng.fGenetateMonstarIntervalMin = GameSettingMng.fGenetateMonstarIntervalMax = 4f;
			GameSettingMng.fActiveMonstarTime = 9f;
		});
		run.Wait(1f);
		GameObject monster = run.Find("MonstarArea/Monstar(Clone)");
		Assert.True(GameSettingMng.bActMonstar);
		Assert.Equal("Enemy", monster.tag);
		Assert.Contains("play BGM 1", run.Printed());
		run.Wait(5.2f);
		Assert.Equal("oyaji01_3", run.Sprite("Monstar(Clone)/Alice"));
		run.Wait(0.5f);
		Assert.Equal("oyaji01_4", run.Sprite("Monstar(Clone)/Alice"));
		ulong before = GameSettingMng.uGenerateMobNo;
		run.Wait(1.5f);
		// The monster eats 5% of the count, rounded down: 1000 mice would lose 50.
		ulong eaten = (ulong)System.Math.Floor(before * 0.05f);
		Assert.Equal(before - eaten, GameSettingMng.uGenerateMobNo);
		Assert.Equal("-" + eaten, run.Text("Monstar(Clone)/DamageLabel"));
		Assert.Equal(eaten, GameSettingMng.uEatedMobNo);

		// By now the 9 s visit is over: the oldest entry is gone, the others moved up one slot,
		// and slot 3 holds this visit as the eaten count with a D suffix.
		run.Wait(3.5f);
		Assert.Null(run.Find("Monstar(Clone)"));
		Assert.False(GameSettingMng.bActMonstar);
		Assert.Equal("GEKITAI", PlayerPrefs.GetString("ReduceTotalmob00"));
		Assert.Equal(eaten + "D", PlayerPrefs.GetString("ReduceTotalmob03"));
		Assert.Equal(1, PlayerPrefs.GetInt("mobNo3"));
		Assert.NotEqual("0", PlayerPrefs.GetString("AppearTime03"));

		// Two seconds on the next monster is there; tapping it drives it off, records GEKITAI in
		// slot 3 and moves the previous visit to slot 2.
		run.Wait(2f);
		Assert.NotNull(run.Find("Monstar(Clone)"));
		run.Tap("Monstar(Clone)/Alice").Wait(1.1f);
		Assert.Null(run.Find("Monstar(Clone)"));
		Assert.Equal(1UL, GameSettingMng.uMonstarDestroyNo);
		Assert.Equal("GEKITAI", PlayerPrefs.GetString("ReduceTotalmob03"));
		Assert.Equal(eaten + "D", PlayerPrefs.GetString("ReduceTotalmob02"));

		// A first spawn that finds a monster still flagged schedules the next one.
		run = new GameRun(() =>
		{
			GameRun.PastTutorial();
			GameSettingMng.bActMonstar = true;
			GameSettingMng.fGenetateMonstarInterval = 1f;
			GameSettingMng.fGenetateMonstarIntervalMin = GameSettingMng.fGenetateMonstarIntervalMax = 4f;
		});
		run.Wait(1.5f);
		Assert.Null(run.Find("Monstar(Clone)"));
		// Once the flag is cleared, the scheduled spawn finds no monster and one appears within 4
		// s.
		GameSettingMng.bActMonstar = false;
		run.Wait(4f);
		Assert.NotNull(run.Find("Monstar(Clone)"));
	}

	[Fact]
	public void TheTutorialRunsFromStepOneToEight()
	{
		var run = new GameRun(() => PlayerPrefs.SetInt("OpFinish", 1));
		// The OK, fifteen taps on the exit and a second OK bring the first tutorial to the arrow
		// on product 01.
		run.Tap("OkBtn").Tap("Exit", 15).Tap("OkBtn");
		Assert.NotNull(run.Find("sub01/TutorialArrow02_1(Clone)"));
		run.Tap("sub01/Product01/BtnBuy").Wait(0.5f).Tap("PopUp(Clone)/CloseBtn").Wait(1.5f);
		Assert.Equal(2, PlayerPrefs.GetInt("Tutorial"));
		Assert.Null(run.Find("TutorialArrow02_1(Clone)"));
		run.Tap("TapBtn", 6, 0.5f).Wait(11f);
		Assert.NotNull(run.Find("UI/Tutorial03(Clone)"));

		run.Tap("OkBtn");
		Assert.Equal(3, PlayerPrefs.GetInt("Tutorial"));
		Assert.True(run.Tappable("Exit"));
		Assert.False(run.Tappable("Monstar(Clone)/Alice"));
		Assert.False(run.Tappable("sub01/Product01/BtnBuy"));
		// In these 8 s the monster arrives and eats 3 mice, moving the tutorial to step 4.
		run.Wait(8f);
		Assert.Equal(4, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal("-3", run.Text("Monstar(Clone)/DamageLabel"));
		run.Tap("UI/Tutorial04(Clone)/OkBtn");
		Assert.NotNull(run.Find("Monstar(Clone)/TutorialArrow04(Clone)"));
		run.Tap("Monstar(Clone)/Alice").Wait(1.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstEnemy"));

		ulong before = GameSettingMng.uGenerateMobNo;
		// The first OK of Tutorial05 grants 100 mice and turns to the next picture; the second
		// ends it at step 5.
		run.Tap("UI/Tutorial05(Clone)/OkBtn");
		Assert.Equal("Tutorial_06", run.Sprite("Tutorial05(Clone)/Illust"));
		Assert.Equal(before + 100, GameSettingMng.uGenerateMobNo);
		run.Tap("UI/Tutorial05(Clone)/OkBtn");
		Assert.Equal(5, PlayerPrefs.GetInt("Tutorial"));
		// The scroll view is moved to 0.2, and product 02 becomes the only buyable product.
		Assert.Equal(0.2f, run.Get<UIScrollView>("ScrollView").dragAmount.y);
		Assert.True(run.Tappable("sub02/Product02/BtnBuy"));
		Assert.False(run.Tappable("sub01/Product01/BtnBuy"));
		Assert.NotNull(run.Find("sub02/TutorialArrow06(Clone)"));

		run.Tap("sub02/Product02/BtnBuy").Wait(0.5f).Tap("PopUp(Clone)/CloseBtn").Wait(1.5f);
		run.Tap("TapBtn", 7, 0.5f).Wait(11f);
		Assert.Equal(6, PlayerPrefs.GetInt("Tutorial"));
		run.Tap("UI/Tutorial07(Clone)/OkBtn");
		Assert.Equal(7, PlayerPrefs.GetInt("Tutorial"));
		Assert.NotNull(run.Find("Footer/TutorialArrow07(Clone)"));
		run.Tap("BtnShop");
		Assert.Null(run.Find("TutorialArrow07(Clone)"));

		before = GameSettingMng.uGenerateMobNo;
		// Two OKs in Tutorial08 grant 1,500 mice; the third ends the tutorial at step 8 and opens
		// the wall ad button and product 10.
		run.Tap("UI/Tutorial08(Clone)/OkBtn", 2);
		Assert.Equal("Tutorial_10", run.Sprite("Tutorial08(Clone)/Illust"));
		Assert.Equal(before + 1500, GameSettingMng.uGenerateMobNo);
		run.Tap("UI/Tutorial08(Clone)/OkBtn");
		Assert.Equal(8, PlayerPrefs.GetInt("Tutorial"));
		Assert.Null(run.Find("Tutorial08(Clone)"));
		Assert.True(run.Find("UI/WallAdBtn").activeSelf);
		Assert.True(run.Tappable("sub10/Product10/BtnBuy"));
	}

	[Fact]
	public void TheFooterSwitchesOneScreenAtATimeBehindTheTutorialGates()
	{
		// At tutorial step 5 the shop stays closed, so the shop tap opens nothing while status
		// still works.
		var run = new GameRun(() => { PlayerPrefs.SetInt("OpFinish", 1); PlayerPrefs.SetInt("Tutorial", 5); });
		run.Tap("BtnShop");
		Assert.Null(run.Find("DruggableShop"));
		run.Printed();
		run.Tap("BtnStatus");
		Assert.NotNull(run.Find("ScrollView/DruggableStatus"));
		Assert.Contains("ad: icon 1 hidden", run.Printed());
		// The open screen's button is untappable and shows red 1, the other stays tappable and
		// dimmed to 150/255.
		Assert.False(run.Tappable("BtnStatus"));
		Assert.Equal(1f, run.Get<UISprite>("BtnStatus").color.r);
		Assert.True(run.Tappable("BtnHome"));
		Assert.Equal(150 / 255f, run.Get<UISprite>("BtnHome").color.r, 3);
		Assert.False(run.Find("UI/MarginSet").activeSelf);

		run.Tap("BtnHome");
		Assert.Null(run.Find("DruggableStatus"));
		Assert.Contains("ad: icon 1 shown", run.Printed());
		Assert.True(run.Find("UI/MarginSet").activeSelf);
		Assert.True(run.Tappable("BtnStatus"));

		// A fixed seed makes the random interstitials repeat the same way; 15 shop-to-status
		// switches must show between 5 and 15 of them.
		run = new GameRun(GameRun.PastTutorial, seed: 7);
		int interstitials = 0;
		for (int i = 0; i < 15; i++)
		{
			run.Printed();
			run.Tap("BtnShop").Tap("BtnStatus");
			Assert.Null(run.Find("DruggableShop"));
			Assert.NotNull(run.Find("DruggableStatus"));
			interstitials += System.Text.RegularExpressions.Regex.Matches(run.Printed(), "interstitial shown").Count;
			run.Tap("BtnHome");
		}
		Assert.InRange(interstitials, 5, 15);
		Assert.False(GameStatusMng.bShopActiveFlg || GameStatusMng.bStatusActiveFlg);
	}
}
