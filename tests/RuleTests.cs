/*
 * Checks the game's rules through a GameRun harness. Each run is built with a callback that seeds
 * PlayerPrefs and GameSettingMng values. The test then taps named objects and advances time with
 * Wait. It asserts on GameSettingMng statics, saved PlayerPrefs, and UI text, sprites and
 * tappability. Some tests build several runs one after another.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the game rests on.</summary>
public class RuleTests
{
	/// <summary>
	/// Backdates ApplicationQuitTime by the given hours as a tick string; 0.99 h is 35,640,000,000
	/// ticks, and a negative value puts the quit time in the future, like a clock set back.
	/// </summary>
	private static void QuitHoursAgo(double hours) =>
		PlayerPrefs.SetString("ApplicationQuitTime", (DateTime.Now.Ticks - (long)(hours * TimeSpan.TicksPerHour)).ToString());

	[Fact]
	public void TheOfflineCreditCountsWholeHoursUpToTheItemsAndNothingForAClockSetBack()
	{
		new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetInt("DefeatMonstarHave", 4); });
		Assert.Equal(0UL, GameSettingMng.uMonstarAtkNo);
		Assert.Equal(4, GameSettingMng.iDefeatMonstarHave);

		// Under an hour away counts as zero whole hours, so the four items stay.
		new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetInt("DefeatMonstarHave", 4); QuitHoursAgo(0.99); });
		Assert.Equal(0UL, GameSettingMng.uMonstarAtkNo);
		Assert.Equal(4, GameSettingMng.iDefeatMonstarHave);

		// A quit time two hours ahead gives no attacks, yet the item count drops to 0 and the 500
		// saved mice load as 501.
		new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetInt("DefeatMonstarHave", 4); QuitHoursAgo(-2); PlayerPrefs.SetString("AppQuietMobNo", "500"); });
		Assert.Equal(0UL, GameSettingMng.uMonstarAtkNo);
		Assert.Equal(0, GameSettingMng.iDefeatMonstarHave);
		Assert.Equal(501UL, GameSettingMng.uGenerateMobNo);

		// 7.5 h away is seven whole hours, but only two items exist, so two attacks are credited
		// and the saved item count goes to 0.
		new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetInt("DefeatMonstarHave", 2); QuitHoursAgo(7.5); });
		Assert.Equal(2UL, GameSettingMng.uMonstarAtkNo);
		Assert.Equal(0, PlayerPrefs.GetInt("DefeatMonstarHave"));
	}

	[Fact]
	public void TheHistoryKeepsBigTotalsWithAUnitLetterAndTheStatusShowsTheUnit()
	{
		// Two history rows start with totals written with unit letters; the interval settings
		// below let the 11-second wait write a third row, ReduceTotalmob02.
		var run = new GameRun(() =>
		{
			GameRun.PastTutorial();
			PlayerPrefs.SetString("AppQuietMobNo", "10000000000000");
			PlayerPrefs.SetInt("mobNo0", 1);
			PlayerPrefs.SetString("ReduceTotalmob00", "12C");
			PlayerPrefs.SetString("AppearTime00", "0");
			PlayerPrefs.SetInt("mobNo1", 1);
			PlayerPrefs.SetString("ReduceTotalmob01", "123456X");
			PlayerPrefs.SetString("AppearTime01", "0");
			GameSettingMng.fGenetateMonstarInterval = 1f;
			GameSettingMng.fGenetateMonstarIntervalMin = GameSettingMng.fGenetateMonstarIntervalMax = 100f;
			GameSettingMng.fActiveMonstarTime = 9f;
		});
		run.Wait(11f);
		string total = PlayerPrefs.GetString("ReduceTotalmob02");
		// The new total keeps the first four digits of the eaten count plus O; a 12-digit count
		// such as 123456789012 is stored as 1234O and shown as -1234億体.
		Assert.Equal(Math.Floor((double)GameSettingMng.uEatedMobNo).ToString().Substring(0, 4) + "O", total);
		Assert.Equal(12, GameSettingMng.uEatedMobNo.ToString().Length);
		run.Tap("BtnStatus");
		Assert.EndsWith("\n -12兆体", run.Text("History/Mob00/Text_mob00"));
		// A total too large for the display, 123456X, is shown capped as 9999兆体以上.
		Assert.EndsWith("\n -9999兆体以上", run.Text("History/Mob01/Text_mob01"));
		Assert.EndsWith("\n -" + total.TrimEnd('O') + "億体", run.Text("History/Mob02/Text_mob02"));
	}

	[Fact]
	public void EachTutorialStepOpensItsBuyButtonsAndFooterScreens()
	{
		// Step 2 is left out; at step 5, for example, only the second buy button is tappable, and
		// the status screen opens but the shop does not.
		foreach (int step in new[] { 0, 1, 3, 4, 5, 6, 7, 8 })
		{
			var run = new GameRun(() => { PlayerPrefs.SetInt("OpFinish", 1); PlayerPrefs.SetInt("Tutorial", step); });
			Assert.Equal(step == 1 || step >= 8, run.Tappable("sub01/Product01/BtnBuy"));
			Assert.Equal(step == 5 || step >= 8, run.Tappable("sub02/Product02/BtnBuy"));
			Assert.Equal(step >= 8, run.Tappable("sub03/Product03/BtnBuy"));
			Assert.Equal(step >= 8, run.Find("UI/WallAdBtn").activeSelf);
			run.Tap("BtnStatus");
			Assert.Equal(step > 4, run.Find("DruggableStatus") != null);
			run.Tap("BtnShop");
			Assert.Equal(step > 5, run.Find("DruggableShop") != null);
		}
	}

	[Fact]
	public void ShopItemsAreObtainedOnlyWhenOpenAndDue()
	{
		// The tests expect 1 to mean open and 2 to mean done: box 02 is open, box 03 done, and the
		// strength item open.
		var run = new GameRun(() =>
		{
			GameRun.PastTutorial();
			PlayerPrefs.SetInt("ItemProduct01", 1);
			PlayerPrefs.SetInt("ItemProductHave01", 10);
			PlayerPrefs.SetInt("ItemStrengthProduct01_03", 1);
			PlayerPrefs.SetInt("MonsDfeatItemBox02", 1);
			PlayerPrefs.SetInt("MonsDfeatItemBox03", 2);
			PlayerPrefs.SetString("TapNoHis", "99");
		});
		run.Tap("BtnShop");
		string shop = "DruggableShop/";
		Assert.Equal("item_Attack02", run.Sprite(shop + "Defence/MonsDfeatItemBox02"));
		Assert.True(run.Tappable(shop + "Defence/MonsDfeatItemBox02"));
		Assert.False(run.Find(shop + "Defence/MonsDfeatItemBox02/Lock").activeSelf);
		Assert.True(run.Find(shop + "Defence/MonsDfeatItemBox03/Done").activeSelf);
		Assert.False(run.Find(shop + "Strength/ItemStrengthProduct01_03/Lock").activeSelf);

		run.Tap(shop + "Exits/ItemExit01").Wait(0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("ItemExit01"));
		Assert.Equal("exit00", run.Sprite("MainArea/Exit"));
		// Tapping box 02 shows its name in a popup but leaves its key at 1.
		run.Tap("PopUp(Clone)/CloseBtn").Tap(shop + "Defence/MonsDfeatItemBox02").Wait(0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("MonsDfeatItemBox02"));
		Assert.Equal("モンスター退治アイテム2", run.Text("PopUp(Clone)/NameLabel"));
		run.Tap(shop + "Strength/ItemStrengthProduct01_03").Wait(0.5f);
		Assert.Equal(2, PlayerPrefs.GetInt("ItemStrengthProduct01_03"));
		Assert.Equal("2.0 /秒", run.Text("Label_NowMobAdd"));

	}

	/// <summary>
	/// Counts only direct children of UI named PopUp(Clone); nested popups are not counted.
	/// </summary>
	private static int PopUps(GameRun run)
	{
		Transform ui = run.Find("UI").transform;
		int count = 0;
		for (int i = 0; i < ui.GetChildCount(); i++) if (ui.GetChild(i).name == "PopUp(Clone)") count++;
		return count;
	}

	[Fact]
	public void EveryProductUpToTheMaximumGetsItsSpriteWhenBought()
	{
		var run = new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetInt("ItemProduct04", 1); PlayerPrefs.SetInt("ItemProductHave04", 9); PlayerPrefs.SetString("AppQuietMobNo", "30000"); });
		Transform room = run.Find("sub04/Product04").transform;
		run.Tap("sub04/Product04/BtnBuy").Wait(0.3f);
		// After the tenth item the room holds 11 children; the newest, at index 10, sits at a
		// fixed position with depth 40.
		Assert.Equal(11, room.GetChildCount());
		Assert.Equal(new Vector3(266.1f, 22.9f, 0f), room.GetChild(10).localPosition);
		Assert.Equal(40, room.GetChild(10).GetComponent<UIWidget>().depth);
		// An eleventh buy is recorded in ItemProductHave04 but adds no child.
		run.Tap("PopUp(Clone)/CloseBtn").Tap("sub04/Product04/BtnBuy").Wait(0.3f);
		Assert.Equal(11, room.GetChildCount());
		Assert.Equal(11, PlayerPrefs.GetInt("ItemProductHave04"));
	}

	[Fact]
	public void ATapRepeatedBeforeThePopUpAppearsIsIgnored()
	{
		var run = new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetInt("ItemProduct01", 1); PlayerPrefs.SetString("AppQuietMobNo", "10"); });
		// Two taps before the popup shows give one popup and one item, and the 10 saved mice drop
		// to 1.
		run.Tap("sub01/Product01/BtnBuy", 2).Wait(0.3f);
		Assert.Equal(1, PopUps(run));
		Assert.Equal(1, PlayerPrefs.GetInt("ItemProductHave01"));
		Assert.Equal(1UL, GameSettingMng.uGenerateMobNo);
		run.Tap("BtnShop").Tap("DruggableShop/Exits/ItemExit01", 3).Wait(0.5f);
		Assert.Equal(2, PopUps(run));

		// A screen made inactive during the wait takes taps again once it is active.
		foreach (var (screen, button) in new[] { ("DruggableShop", "ItemExit01"), ("DruggableGame", "sub01/Product01/BtnBuy") })
		{
			// Each pass taps, hides the screen, waits, shows it again and taps once more; the two
			// passes together take the popup count from 2 to 4.
			run.Tap(button).Find(screen).SetActive(false);
			run.Wait(0.5f).Find(screen).SetActive(true);
			run.Tap(button).Wait(0.5f);
		}
		Assert.Equal(4, PopUps(run));
	}

	[Fact]
	public void TheBonusEndsAfterItsTimeAndTheBoostButtonWaitsThreeHoursAndThreeMinutes()
	{
		long now = DateTime.Now.Ticks / 10000000;
		var run = new GameRun(() =>
		{
			GameRun.PastTutorial();
			PlayerPrefs.SetFloat("BonusRemainTime", 2f);
			PlayerPrefs.SetString("BonusEndTime", (now + 3600).ToString());
		});
		Assert.True(GameSettingMng.bBonusFlg);
		run.Wait(2f);
		Assert.False(GameSettingMng.bBonusFlg);
		Assert.Equal(1.0, GameSettingMng.dAddBonus);
		Assert.Equal(0f, PlayerPrefs.GetFloat("BonusRemainTime"));
		Assert.Null(run.Find("BoostEffect(Clone)"));
		Assert.Equal(1f, run.Get<UILabel>("Label_NowMobAdd").color.g);
		Assert.False(run.Get<TweenScale>("Label_NowMobAdd").enabled);
		run.Tap("BtnShop");
		Assert.False(run.Tappable("SocialBtn"));
		Assert.Equal("Button_Boost_OFF", run.Sprite("SocialBtn"));
		// The button reopens 180 s after BonusEndTime: 3600 + 180 minus about 2 s elapsed is 3778
		// s, or 1 h 2 min 58 s, hence the prefix.
		Assert.StartsWith("あと1時間2分5", run.Text("SocialBtn/nextBoostTimeLable"));

		// An end time 190 s past is beyond the 180-second wait, so the button is open and no bonus
		// runs.
		run = new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetString("BonusEndTime", (now - 190).ToString()); });
		run.Tap("BtnShop");
		Assert.True(run.Tappable("SocialBtn"));
		Assert.Equal("Button_Boost", run.Sprite("SocialBtn"));
		Assert.False(GameSettingMng.bBonusFlg);
	}

	[Fact]
	public void TheCountGrowsAtTheSameRateWithTheStatusScreenOpen()
	{
		var run = new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetInt("ItemProduct02", 1); PlayerPrefs.SetInt("ItemProductHave02", 30); GameSettingMng.fGenetateMonstarInterval = 1000f; });
		run.Wait(0.85f).Tap("BtnStatus");
		ulong before = GameSettingMng.uGenerateMobNo;
		run.Wait(2f);
		// About 60 mice in 2 s with the status screen open; the range allows three either way.
		Assert.InRange(GameSettingMng.uGenerateMobNo - before, 57UL, 63UL);
	}

	[Fact]
	public void TheDisplayCapAndTheSpawnIntervalFollowTheRateBands()
	{
		var run = new GameRun(GameRun.PastTutorial);
		// Each pair is a rate and its expected cap; 2.59 and 2.6 sit on either side of one
		// boundary, 769 and 770 on either side of another.
		var bands = new (double rate, int cap)[]
		{
			(2.59, GameSettingMng.iDisplayMobNoLv01), (2.6, GameSettingMng.iDisplayMobNoLv02), (30, GameSettingMng.iDisplayMobNoLv03),
			(769, GameSettingMng.iDisplayMobNoLv04), (770, GameSettingMng.iDisplayMobNoLv05), (41479, GameSettingMng.iDisplayMobNoLv06),
			(401500, GameSettingMng.iDisplayMobNoLv08), (6402000, GameSettingMng.iDisplayMobNoLv10),
		};
		foreach (var band in bands)
		{
			GameSettingMng.dAddSecoundMob = band.rate;
			Exit.changeMaxMobNo();
			Assert.Equal(band.cap, GameSettingMng.iDisplayMaxMobNo);
		}
		GameSettingMng.dItemProductHave02 = 150;
		run.Wait(3f);
		Assert.Equal(2.6f, GameSettingMng.fGenerateMobInterval);
	}
}
