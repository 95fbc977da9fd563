/*
 * Drives GameRun sessions and checks the small scene components and static helper calls by what
 * they leave on objects, labels, tween fields and PlayerPrefs. The first test shares one run
 * across its checks, so later steps inherit the taps, waits and pending-mode flag of earlier ones;
 * only the wink check starts a new run. The second test calls MyMethod, MyNgui.Scalable and Label
 * directly once a run has built the scene they act on.
 */
using System;
using System.Collections.Generic;
using MyLibrary;
using UnityEngine;
using Xunit;

/// <summary>The small components where the layouts put them, and the library calls.</summary>
public class ComponentTests
{
	[Fact]
	public void TheSmallComponentsDoWhatTheirCodeSaysWhereTheLayoutsPutThem()
	{
		var run = new GameRun(() =>
		{
			GameRun.PastTutorial();
			PlayerPrefs.SetInt("ItemProduct01", 1);
			PlayerPrefs.SetInt("ItemProductHave01", 1);
			PlayerPrefs.SetInt("PreBonusFlg", 1);
			// Set in the saved action, which runs before the scene loads, so the ratio is already
			// in place when the scene is built; the footer and header then sit 50 above and below
			// zero.
			AdsManager.instance.C_AdsDeviceInfo.fRatioCalc = 1.5f;
		});
		// AdObjPosUp / AdObjPosDown: one banner at ratio 1.5 moves by 50.
		Assert.Equal(50f, run.Find("UI/Footer").transform.localPosition.y);
		Assert.Equal(-50f, run.Find("UI/Header").transform.localPosition.y);
		// Sample: the vertical frame under UI.
		Assert.NotNull(run.Find("UI/InstantiateVertical(Clone)"));
		// Product01: its drops fall in a loop.
		Transform drop = run.Find("Product01(Clone)/Shizuku01").transform;
		float y = drop.localPosition.y;
		run.Wait(0.5f);
		Assert.NotEqual(y, drop.localPosition.y);

		// The boost effect: stars start after 1 to 3 s, wings and cards fall and start again.
		Assert.Contains(run.Get<TweenScale>("BoostEffect(Clone)/Star01").delay, new[] { 1f, 2f, 3f });
		TweenPosition wing = run.Get<TweenPosition>("BoostEffect(Clone)/WingLeft");
		Assert.Equal(wing.from.x, wing.to.x);
		Assert.InRange(wing.duration, 5f, 9f);
		Assert.Equal(Math.Floor(wing.duration), wing.duration);
		float firstX = wing.from.x;
		TweenPosition bgCard = run.Get<TweenPosition>("BoostEffect(Clone)/TrumpBgFall");
		run.Wait(1.1f);
		Assert.Equal(-146f, bgCard.from.y);
		Assert.InRange(bgCard.from.x, -270f, -185f);
		Assert.InRange(bgCard.duration, 0.5f, 1.2f);
		// 1.1 s plus these 8 s makes 9.1 s, past the longest wing fall of 9 s, so the wing has
		// restarted with a new x by the check below.
		run.Wait(8f);
		TweenPosition card = run.Get<TweenPosition>("BoostEffect(Clone)/Trump");
		Assert.Equal(142.3f, card.from.y);
		Assert.InRange(card.from.x, 10f, 20f);
		Assert.InRange(card.duration, 8f, 10.2f);
		Assert.Equal(0f, card.transform.localScale.z);
		Assert.NotEqual(firstX, wing.from.x);

		// FadeInOut and Flash remove their objects after 3 s and 0.5 s.
		GameObject fade = MyMethod.setInstantiate("FadeIn"), flash = MyMethod.setInstantiate("Flash");
		// 0.6 s is past Flash's 0.5 s but inside FadeIn's 3 s; the next 2.5 s bring the total to
		// 3.1 s, past 3 s.
		run.Wait(0.6f);
		Assert.True(fade != null);
		Assert.True(flash == null);
		run.Wait(2.5f);
		Assert.True(fade == null);

		// EyeBlink: the prince's face blinks while it shows Chara_Ouji_Me1.
		run.Get<GamePlayMng>("UI Root").setStory("Product01");
		run.Wait(1.6f).Tap("TapBtn", 2, 0.6f);
		Assert.True(run.Get<UISpriteAnimation>("PopUpStory01(Clone)/Char/Prince/Face").enabled);
		Assert.Equal("Chara_Ouji_Me4", run.Sprite("PopUpStory01(Clone)/Char/Prince/Face"));

		// iOSOnOff: the banners are switched on outside pending mode only.
		run.Tap("BtnStatus");
		Assert.True(run.Find("DruggableStatus/Banners").activeSelf);
		// Going home first matters: an open status screen leaves BtnStatus untappable, so the
		// second tap below must reopen the screen for the pending flag to take effect.
		run.Tap("BtnHome");
		AdsManager.instance.bIsPendingMode = true;
		run.Tap("BtnStatus");
		Assert.False(run.Find("DruggableStatus/Banners").activeSelf);

		// NumbersSprite: one sprite a character, from the last, extra ones removed.
		NumbersSprite numbers = run.Get<NumbersSprite>("DruggableStatus/Labels/Numbers");
		// Sprites are laid from the last character, so child 0 shows 4 and child 3 the comma; "7"
		// then needs one child, and the other four are removed.
		numbers.setNumber("1,234");
		var sprites = new List<string>();
		for (int i = 0; i < 5; i++) sprites.Add(numbers.transform.GetChild(i).GetComponent<UISprite>().spriteName);
		Assert.Equal(new[] { "numbersmall4", "numbersmall3", "numbersmall2", "numbersmallkanma", "numbersmall1" }, sprites);
		Assert.Equal(-44f, numbers.transform.GetChild(2).localPosition.x);
		numbers.setNumber("7");
		run.Wait(0.1f);
		Assert.Equal(1, numbers.transform.GetChildCount());

		// EyeWink: Mister Mouse in tutorial 1 winks again and again.
		run = new GameRun(() => PlayerPrefs.SetInt("OpFinish", 1));
		var seen = new HashSet<string>();
		// 120 samples 0.1 s apart cover 12 s; the set must equal the two wink frames, so both
		// appear and no other sprite does.
		for (int i = 0; i < 120; i++) { run.Wait(0.1f); seen.Add(run.Sprite("Tutorial01(Clone)/Nezumi")); }
		Assert.Equal(new HashSet<string> { "Chara_Nezumi_Wink1", "Chara_Nezumi_Wink2" }, seen);
	}

	[Fact]
	public void TheLibraryCallsWork()
	{
		var run = new GameRun(GameRun.PastTutorial);
		Assert.Equal(0.56, MyMethod.ToHalfAdjust(0.5633, 2));
		Assert.Equal(-1.3, MyMethod.ToHalfAdjust(-1.25, 1));
		Assert.Equal(3.5f, MyMethod.getTwpDurationTime(0f, 30f, 100f, 60f, 0.05f), 4);

		GameObject parent = run.Find("UI"), child = MyMethod.setInstantiate("PopUp");
		MyMethod.setParrent(ref child, ref parent, new Vector3(2f, 2f, 1f), new Vector3(5f, 6f, 0f), "Under");
		Assert.Same(parent.transform, child.transform.parent);
		Assert.Equal(new Vector3(5f, 6f, 0f), child.transform.localPosition);
		MyMethod.setLocalScale(ref child, Vector3.one);
		MyMethod.setLocalPosition(ref child, Vector3.zero);
		MyMethod.setLocalRotate(ref child, new Vector3(0f, 180f, 0f));
		Assert.Equal(Vector3.one, child.transform.localScale);
		Assert.Equal(180f, child.transform.rotation.eulerAngles.y);
		GameObject button = run.Find("PopUp(Clone)/CloseBtn");
		MyMethod.setBm(ref button, "throwMob", MyDataType.EnumBtnTarget.Other, new[] { "x" }, true);
		BtnMng bm = button.GetComponent<BtnMng>();
		Assert.Equal(("throwMob", MyDataType.EnumBtnTarget.Other, "x", true), (bm.strFuncName, bm.BtnTarget, bm.strArrArg[0], bm.bWait));
		child.tag = "TapMob";
		MyMethod.setDestroyTag("TapMob");
		run.Wait(0.1f);
		Assert.Null(run.Find("PopUp(Clone)"));

		MyNgui.Scalable.getDiffPos();
		Assert.Equal(0f, MyNgui.Scalable.fScalableDiffPos);
		Screen.width = 768;
		Screen.height = 1024;
		MyNgui.Scalable.getDiffPos();
		// With 768 by 1024 the ratio is 0.75, so the expected shift is about 0.1867 × 756.23,
		// roughly 141.2; at the default 640 by 1136 above it is 0.
		Assert.Equal((0.75f - 0.5633188f) * 756.23267f, MyNgui.Scalable.fScalableDiffPos, 3);
		MyNgui.Scalable.execAdjustPos(parent, "Under");
		Assert.Equal(MyNgui.Scalable.fScalableDiffPos, parent.transform.localPosition.y, 3);

		Assert.Equal("1,234,567", Label.WithComma(1234567UL));
		Assert.Equal("-1,234", Label.WithComma(-1234));
		// 1234.567 shows as 1,234.5, so the fraction is cut to one place, not rounded; ToRoundDown
		// likewise takes -2.39 to -2.3, toward zero.
		Assert.Equal("1,234.5", Label.WithComma(1234.567));
		Assert.Equal(-2.3, Label.ToRoundDown(-2.39, 1));

		run.Get<GameDataMng>("UI Root").itemReset();
		// The defaults 5 and "x" differ from the expected values, so these pass only if itemReset
		// writes the keys rather than removing them.
		Assert.Equal(0, PlayerPrefs.GetInt("ItemExit01", 5));
		Assert.Equal("", PlayerPrefs.GetString("dAddFixSecoundMobProLv10", "x"));

		// DateTime ticks are 100 ns, so dividing by 10,000,000 stores the end time in whole
		// seconds.
		PlayerPrefs.SetString("BonusEndTime", (new DateTime(2026, 12, 13, 18, 45, 0).Ticks / 10000000).ToString());
		run.Get<GamePlayMng>("UI Root").nextBonusTimeDisplay();
		Assert.Equal("2026/12/13 18:45", run.Text("UI/NextTime"));
	}
}
