/*
 * Starts the game from prepared saves and checks the item side: buying products with mice, the
 * story a first purchase opens, the shop and status screens built from saved counters, exit
 * upgrades and a new-item icon that must survive restarts. Each test writes its save in the action
 * GameRun runs before the scene loads, taps paths, waits game seconds and reads results back from
 * labels, sprites, GameSettingMng statics and PlayerPrefs. The last test hands one run's SaveFile
 * to the next, so later starts read what earlier ones left in that file.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Products, their stories, the shop, the status screen, the exit level and the new-item
/// icons.</summary>
public class ItemTests
{
	/// <summary>
	/// Marks product nn (two digits, such as "01") as bought and sets how many units are held.
	/// </summary>
	private static void Owned(string nn, int count)
	{
		PlayerPrefs.SetInt("ItemProduct" + nn, 1);
		PlayerPrefs.SetInt("ItemProductHave" + nn, count);
	}

	[Fact]
	public void BuyingAProductPaysItsPriceOnlyWithMiceEnough()
	{
		// The mice come from the saved string AppQuietMobNo; the test takes the count actually
		// loaded from uGenerateMobNo and expects a price of 10, so 50 becomes 40.
		var run = new GameRun(() => { GameRun.PastTutorial(); Owned("01", 1); PlayerPrefs.SetString("AppQuietMobNo", "50"); });
		ulong before = GameSettingMng.uGenerateMobNo;
		run.Tap("sub01/Product01/BtnBuy").Wait(0.3f);
		Assert.Equal(before - 10, GameSettingMng.uGenerateMobNo);
		Assert.Equal(2, PlayerPrefs.GetInt("ItemProductHave01"));
		Assert.Equal(2, run.Find("sub01/Product01").transform.GetChildCount() - 1);
		Assert.Equal("下水道 : 2", run.Text("Product01_detail1"));
		// Two units give 0.2 mice per second, and the header label shows the same total.
		Assert.Equal("0.2/秒", run.Text("Product01_detail2"));
		Assert.Equal("0.2 /秒", run.Text("Label_NowMobAdd"));
		Assert.Null(run.Find("PopUpStory01(Clone)"));

		run.Tap("PopUp(Clone)/CloseBtn");
		// Set below the price of 10: the purchase must fail with the not-enough-mice message and
		// leave both the count and the units held unchanged.
		GameSettingMng.uGenerateMobNo = 5;
		run.Tap("sub01/Product01/BtnBuy").Wait(0.3f);
		Assert.EndsWith("ネズミが足りません", run.Text("PopUp(Clone)/DetailLabel"));
		Assert.Equal(5UL, GameSettingMng.uGenerateMobNo);
		Assert.Equal(2, PlayerPrefs.GetInt("ItemProductHave01"));
	}

	[Fact]
	public void AFirstProductTellsItsStoryAndOpensItsRoom()
	{
		// Tutorial step 5 with product 01 owned, so product 02 is the next buy and its room is
		// still behind the locked door.
		var run = new GameRun(() =>
		{
			PlayerPrefs.SetInt("OpFinish", 1);
			PlayerPrefs.SetInt("Tutorial", 5);
			PlayerPrefs.SetInt("FirstEnemy", 1);
			Owned("01", 1);
			PlayerPrefs.SetString("AppQuietMobNo", "150");
		});
		Assert.True(run.Find("sub02/LockDoor").activeInHierarchy);
		run.Tap("sub02/Product02/BtnBuy").Wait(0.3f);
		// A first purchase records ownership and sets the third strength item of product 02 to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("ItemProduct02"));
		Assert.Equal(1, PlayerPrefs.GetInt("ItemStrengthProduct02_03"));
		Assert.NotNull(run.Find("UI/FadeIn(Clone)"));
		run.Tap("PopUp(Clone)/CloseBtn").Wait(1.5f);
		Assert.Equal("なかなかネズミも\n増えてきたな", run.Text("PopUpStory02(Clone)/Text/StoryTextLabel"));
		// Seven taps 0.5 s apart read the story to its end, which moves the tutorial from 5 to 6.
		run.Tap("TapBtn", 7, 0.5f);
		Assert.Equal(6, PlayerPrefs.GetInt("Tutorial"));
		run.Wait(1.5f);
		Assert.Null(run.Find("PopUpStory02(Clone)"));
		// Discards what was printed so far, so the next read holds only the 8.5 s that open the
		// room.
		run.Printed();
		run.Wait(8.5f);
		string printed = run.Printed();
		Assert.Contains("play SE 6", printed);
		Assert.Contains("play SE 4", printed);
		Assert.Null(run.Find("sub02/LockDoor"));
		Assert.NotNull(run.Find("UI/Tutorial07(Clone)"));
		Assert.True(run.Find("BtnShop/NewItemIcon").activeSelf);

		// 6,000,000,000 mice is past the largest int, 2,147,483,647, so the saved count must be
		// read as a wider number for product 09 to be bought.
		run = new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetString("AppQuietMobNo", "6000000000"); });
		run.Tap("sub09/Product09/BtnBuy").Wait(0.3f).Tap("PopUp(Clone)/CloseBtn").Wait(1.5f).Tap("TapBtn", 9, 0.5f);
		Assert.Equal("遊園地を作ろう！！", run.Text("PopUpStory09(Clone)/Text/StoryTextLabel"));
		Assert.Equal("Chara_Kerai_Genki", run.Sprite("PopUpStory09(Clone)/Char/Kerai/Face"));
	}

	[Fact]
	public void TheShopShowsEachItemByItsStateAndAnOpenItemIsObtained()
	{
		var run = new GameRun(() =>
		{
			GameRun.PastTutorial();
			Owned("01", 1);
			PlayerPrefs.SetInt("ItemStrengthProduct01_01", 1);
			PlayerPrefs.SetInt("ItemStrengthProduct01_02", 1);
			// Level 2 is the obtained state, as the Done mark below and the tapped item's change
			// from 1 to 2 show.
			PlayerPrefs.SetInt("ItemStrengthProduct02_01", 2);
		});
		run.Tap("BtnShop");
		string shop = "ScrollView/DruggableShop/";
		Assert.Equal("item_exit01", run.Sprite(shop + "Exits/ItemExit01"));
		Assert.True(run.Find(shop + "Exits/ItemExit01/Lock").activeSelf);
		Assert.Equal("item_Lock1", run.Sprite(shop + "Exits/ItemExit02"));
		Assert.False(run.Tappable(shop + "Exits/ItemExit02"));
		Assert.Equal("item01_2", run.Sprite(shop + "Strength/ItemStrengthProduct01_02"));
		Assert.True(run.Find(shop + "Strength/ItemStrengthProduct01_02/Lock").activeSelf);
		Assert.False(run.Tappable(shop + "Strength/ItemStrengthProduct01_03"));
		Assert.True(run.Find(shop + "Strength/ItemStrengthProduct02_01/Done").activeSelf);
		Assert.True(run.Tappable(shop + "Defence/MonsDfeatItemBox01"));
		Assert.Equal("item_Lock1", run.Sprite(shop + "Defence/MonsDfeatItemBox02"));
		Assert.Equal("所持数：0", run.Text(shop + "Defence/Text_MonsDfHaveLabel"));
		Assert.Equal("最大所持数：10", run.Text(shop + "Defence/Text_MonsDfMaxHaveLabel"));

		run.Printed();
		run.Tap(shop + "Strength/ItemStrengthProduct01_01").Wait(0.5f);
		Assert.Contains("play SE 0", run.Printed());
		Assert.Equal(2, PlayerPrefs.GetInt("ItemStrengthProduct01_01"));
		Assert.True(run.Find(shop + "Strength/ItemStrengthProduct01_01/Done").activeSelf);
		Assert.Equal(0.2, GameSettingMng.dAddFixSecoundMobPro("Product01_detail2"), 6);
		run.Tap("PopUp(Clone)/CloseBtn");
		// Tapping the second strength item leaves it at 1 and opens its detail popup with its
		// name.
		run.Tap(shop + "Strength/ItemStrengthProduct01_02").Wait(0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("ItemStrengthProduct01_02"));
		Assert.Equal("下水道の強化2", run.Text("PopUp(Clone)/NameLabel"));
	}

	[Fact]
	public void TheStatusScreenShowsTheCountersTheLastMonstersAndTheCollection()
	{
		var run = new GameRun(() =>
		{
			GameRun.PastTutorial();
			Owned("01", 10);
			PlayerPrefs.SetString("gameStart", "2026/12/01");
			PlayerPrefs.SetString("TapNoHis", "1234");
			PlayerPrefs.SetString("EatedMobNo", "12345");
			PlayerPrefs.SetString("MonstarDestroyNo", "2");
			// Appearance times are saved as DateTime.ToBinary strings and shown as month/day
			// hour:minute.
			string appeared = new DateTime(2026, 12, 1, 10, 30, 0).ToBinary().ToString();
			// One result per history slot: GEKITAI shows the driven-off text and mark, a D suffix
			// a plain count and an O suffix a count in 億, as the assertions below expect.
			string[] results = { "GEKITAI", "123D", "12O" };
			for (int i = 0; i < 3; i++)
			{
				PlayerPrefs.SetInt("mobNo" + i, i + 2);
				PlayerPrefs.SetString("ReduceTotalmob0" + i, results[i]);
				PlayerPrefs.SetString("AppearTime0" + i, appeared);
			}
			PlayerPrefs.SetInt("ItemExit01", 2);
		});
		run.Tap("BtnStatus");
		string status = "ScrollView/DruggableStatus/";
		Assert.Equal("2026/12/01", run.Text(status + "Labels/Label_gameStart"));
		Assert.Equal("1,234回", run.Text(status + "Labels/TapNoHis"));
		Assert.Equal("12,345体", run.Text(status + "Labels/EatedMobNo"));
		Assert.Equal("2回", run.Text(status + "Labels/MonstarDestroyNo"));
		Assert.Equal("12/01 10:30\n退治", run.Text(status + "History/Mob00/Text_mob00"));
		Assert.True(run.Find(status + "History/Mob00/Attacked").activeSelf);
		Assert.Equal("icon_Enemy02", run.Sprite(status + "History/Mob00"));
		Assert.Equal("12/01 10:30\n -123体", run.Text(status + "History/Mob01/Text_mob01"));
		Assert.Equal("12/01 10:30\n -12億体", run.Text(status + "History/Mob02/Text_mob02"));
		// The fourth slot was never saved, so it shows question marks on a black tint (red 0).
		Assert.Equal("????????", run.Text(status + "History/Mob03/Text_mob03"));
		Assert.Equal(0f, run.Get<UISprite>(status + "History/Mob03").color.r);
		Assert.True(run.Tappable(status + "ReviewBtn"));
		Assert.True(run.Tappable(status + "LineBtn"));
		Assert.Equal("30", run.Sprite(status + "Collection/StatusExit01"));
		Assert.False(run.Find(status + "Collection/StatusExit01/Lock").activeSelf);
		Assert.Equal("item_Lock1", run.Sprite(status + "Collection/StatusExit02"));
		Assert.False(run.Tappable(status + "Collection/StatusExit02"));
		Assert.True(run.Find(status + "Collection/StatusExit02/Lock").activeSelf);

		ulong all = GameSettingMng.uGenerateMobNoAll;
		// After 2.5 s of spawning the all-time total has grown, and the label shows it with commas
		// and the 体 suffix.
		run.Wait(2.5f);
		Assert.True(GameSettingMng.uGenerateMobNoAll > all);
		Assert.Equal(Label.WithComma(GameSettingMng.uGenerateMobNoAll) + "体", run.Text(status + "Labels/GenerateMobNoAlls"));
		run.Tap(status + "Collection/StatusExit01").Wait(0.1f);
		Assert.Equal("ものみの穴Lv1", run.Text("PopUp(Clone)/NameLabel"));
	}

	[Fact]
	public void AnObtainedExitRaisesTheExitLevelAndItsPictures()
	{
		var run = new GameRun(() => { GameRun.PastTutorial(); PlayerPrefs.SetString("TapNoHis", "299"); });
		Assert.NotNull(run.Find("MonstarArea/MainBg00(Clone)"));
		run.Tap("BtnShop").Tap("DruggableShop/Exits/ItemExit01").Wait(0.5f);
		Assert.Equal(2, PlayerPrefs.GetInt("ItemExit01"));
		Assert.Equal(1, PlayerPrefs.GetInt("ItemExit02"));
		Assert.True(run.Find("DruggableShop/Exits/ItemExit01/Done").activeSelf);
		Assert.Equal("exit01", run.Sprite("MainArea/Exit"));
		Assert.Equal(5.4f, run.Get<BoxCollider>("MainArea/Exit").center.y);
		Assert.Equal("top_back1", run.Sprite("MainArea/Attic"));
		Assert.NotNull(run.Find("MonstarArea/MainBg01(Clone)"));
		Assert.Null(run.Find("MonstarArea/MainBg00(Clone)"));

		// Closes the popup and returns home so the main-area Exit can be tapped; one tap then
		// shows +2 at the new exit level.
		run.Tap("PopUp(Clone)/CloseBtn").Tap("BtnHome").Tap("Exit");
		Assert.Equal("+2", run.Text("Exit/AddMobNo(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("Exit02NewIcon"));
		Assert.True(run.Find("BtnShop/NewItemIcon").activeSelf);
	}

	[Fact]
	public void AProductsNewItemIconIsSavedRestoredAndClearedByAShopVisit()
	{
		var run = new GameRun(() => { GameRun.PastTutorial(); Owned("01", 4); PlayerPrefs.SetString("AppQuietMobNo", "50"); });
		Assert.False(run.Find("BtnShop/NewItemIconPro").activeSelf);
		// Buying one more takes the held units from 4 to 5, which sets
		// ItemProductHaveUnLockScreen01_2 and shows the product new-item icon.
		run.Tap("sub01/Product01/BtnBuy").Wait(0.3f);
		Assert.Equal(1, PlayerPrefs.GetInt("ItemProductHaveUnLockScreen01_2"));
		Assert.True(run.Find("BtnShop/NewItemIconPro").activeSelf);
		// The next run loads PlayerPrefs from SaveFile, so the flag must reach the file before
		// this run ends.
		run.Do("quit");

		run = new GameRun(saveFile: run.SaveFile);
		// GameRun resets the game's statics at each start, so this flag can only be true from the
		// saved file.
		Assert.True(GameSettingMng.bProduct01NewIconFlg);
		Assert.True(run.Find("BtnShop/NewItemIconPro").activeSelf);
		run.Tap("BtnShop");
		Assert.False(run.Find("BtnShop/NewItemIconPro").activeSelf);
		// Visiting the shop hides the icon and saves a shop flag, so the third start keeps it
		// hidden.
		Assert.Equal(1, PlayerPrefs.GetInt("ItemProductHaveUnLockScreenShop01_2"));
		run.Do("quit");

		run = new GameRun(saveFile: run.SaveFile);
		Assert.False(run.Find("BtnShop/NewItemIconPro").activeSelf);
	}
}
