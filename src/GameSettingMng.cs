/*
 * Holds the game's tuning values and live counters as static fields, so every script shares one
 * copy without a reference to this component. Per-item values come in numbered series (01 to 10,
 * or Lv01 onward). Code here and in ItemPopUp builds these field names as strings and reads them
 * by reflection, so renaming a field breaks those lookups at run time, not at compile time.
 * totalAddMob walks the ten products through dAddFixSecoundMobPro, which combines held count, base
 * rate and upgrade state from PlayerPrefs, then scales the sum by the bonus.
 */
using UnityEngine;

/// <summary>
/// ゲームの設定値と、ゲーム中に使う値をまとめて持つマネージャー
/// UI Rootに付ける（LabelがUI Rootから取得する）
/// </summary>
public class GameSettingMng : MonoBehaviour {

	/////////////////////////////////////////////////
	//				ねずみの数
	/////////////////////////////////////////////////
	/// <summary> 今いるねずみの数 </summary>
	public static ulong uGenerateMobNo = 0;
	/// <summary> 今までに増えたねずみの総数 </summary>
	public static ulong uGenerateMobNoAll = 0;
	/// <summary> 出口をタップした回数 </summary>
	public static ulong uTapNoHis = 0;
	/// <summary> タップで増えたねずみの総数 </summary>
	public static ulong uTapMobNoHis = 0;
	/// <summary> モンスターが来た回数 </summary>
	public static ulong uMonstarAtkNo = 0;
	/// <summary> モンスターを退治した回数 </summary>
	public static ulong uMonstarDestroyNo = 0;
	/// <summary> モンスターに食べられたねずみの総数 </summary>
	public static ulong uEatedMobNo = 0;
	/// <summary> 1タップで増えるねずみの数 </summary>
	public static ulong uAddTapMob = 1;

	/// <summary> 1秒で増えるねずみの数（totalAddMobで計算する） </summary>
	public static double dAddSecoundMob = 0;
	/// <summary> ボーナスの倍率（ボーナス中は1.5） </summary>
	public static double dAddBonus = 1;
	/// <summary>
	/// Nothing here ties this flag to dAddBonus, and dAddSecoundMob picks up a new multiplier only
	/// when totalAddMob runs again.
	/// </summary>
	public static bool bBonusFlg = false;
	/// <summary> ボーナスの残り時間（分） </summary>
	public static int iBonusRemainMinutes = 0;
	/// <summary> ボーナスの残り時間（秒） </summary>
	public static int iBonusRemainSeconds = 0;

	/// <summary> ラベルは1秒を10回に分けて増やす </summary>
	public static int iLabelTimeSplit = 10;
	/// <summary>
	/// With the values shown, 0.1 equals 1 / iLabelTimeSplit, but the two are separate fields, so
	/// changing one leaves the other as it was.
	/// </summary>
	public static float fLabelUpTime = 0.1f;

	/////////////////////////////////////////////////
	//				画面に出すねずみ
	/////////////////////////////////////////////////
	public static int iDisplayMobNo = 0;
	/// <summary>
	/// Starts equal to iDisplayMobNoLv01; the Lv01 to Lv10 values below rise from 5 to 25.
	/// </summary>
	public static int iDisplayMaxMobNo = 5;
	public static int iDisplayMobNoLv01 = 5;
	public static int iDisplayMobNoLv02 = 8;
	public static int iDisplayMobNoLv03 = 10;
	public static int iDisplayMobNoLv04 = 12;
	public static int iDisplayMobNoLv05 = 14;
	public static int iDisplayMobNoLv06 = 16;
	public static int iDisplayMobNoLv07 = 18;
	public static int iDisplayMobNoLv08 = 20;
	public static int iDisplayMobNoLv09 = 22;
	public static int iDisplayMobNoLv10 = 25;
	public static float fGenerateMobInterval = 3.0f;

	/////////////////////////////////////////////////
	//				出口（ものみの穴）
	/////////////////////////////////////////////////
	public static int iNowExitItem = 0;
	/// <summary> 出口のレベルごとの1タップのねずみの数 </summary>
	public static double dAddTapMobExLv01 = 2;
	/// <summary>
	/// Lv01 to Lv05 are looked up as dAddTapMobExLv plus a two-digit level. They are doubles, but
	/// getExit casts them to ulong for uAddTapMob, so any fraction would be dropped.
	/// </summary>
	public static double dAddTapMobExLv02 = 5;
	public static double dAddTapMobExLv03 = 10;
	public static double dAddTapMobExLv04 = 50;
	public static double dAddTapMobExLv05 = 100;
	/// <summary> 出口のアイテムが開くタップ回数 </summary>
	public static ulong uOpenTapExit01 = 100;
	/// <summary>
	/// ItemPopUp.getExit compares these with uTapNoHis; for example, the Lv02 exit can be taken
	/// only once the exit has been tapped 300 times in total.
	/// </summary>
	public static ulong uOpenTapExit02 = 300;
	public static ulong uOpenTapExit03 = 1000;
	public static ulong uOpenTapExit04 = 3000;
	public static ulong uOpenTapExit05 = 10000;

	/////////////////////////////////////////////////
	//				モンスター
	/////////////////////////////////////////////////
	public static bool bActMonstar = false;
	public static int iMonstarNo = 0;
	/// <summary> 一度に出るモンスターの数 </summary>
	public static int iMonstarMaxNo = 1;
	public static int iMonstarLv = 1;
	public static int iMonstarMaxLv = 1;
	/// <summary> モンスターが1回に食べるねずみの割合（0から1） </summary>
	public static float fReducePer = 0f;
	/// <summary>
	/// Eleven levels, rising by 0.01 from 0.05 at Lv01 to 0.15 at Lv11.
	/// </summary>
	public static float fReducePerLv01 = 0.05f;
	public static float fReducePerLv02 = 0.06f;
	public static float fReducePerLv03 = 0.07f;
	public static float fReducePerLv04 = 0.08f;
	public static float fReducePerLv05 = 0.09f;
	public static float fReducePerLv06 = 0.10f;
	public static float fReducePerLv07 = 0.11f;
	public static float fReducePerLv08 = 0.12f;
	public static float fReducePerLv09 = 0.13f;
	public static float fReducePerLv10 = 0.14f;
	public static float fReducePerLv11 = 0.15f;
	/// <summary> 攻撃の間隔（攻撃は3秒かかるので3秒以上） </summary>
	public static float fAttackMonstarIntarval = 5f;
	/// <summary> チュートリアル8からモンスターがいなくなるまでの時間 </summary>
	public static float fActiveMonstarTime = 30f;
	public static float fGenetateMonstarInterval = 10f;
	public static float fGenetateMonstarIntervalMin = 30f;
	public static float fGenetateMonstarIntervalMax = 90f;
	/// <summary> モンスター退治アイテムの所持数 </summary>
	public static int iDefeatMonstarHave = 0;
	public static int iDefeatMonstarHaveMax = 10;

	/////////////////////////////////////////////////
	//				商品（聖遺物）
	/////////////////////////////////////////////////
	public static double dItemProductHave01 = 0;
	/// <summary>
	/// Held counts are doubles so they feed the rate product directly, but buyProduct saves them to
	/// PlayerPrefs as int.
	/// </summary>
	public static double dItemProductHave02 = 0;
	public static double dItemProductHave03 = 0;
	public static double dItemProductHave04 = 0;
	public static double dItemProductHave05 = 0;
	public static double dItemProductHave06 = 0;
	public static double dItemProductHave07 = 0;
	public static double dItemProductHave08 = 0;
	public static double dItemProductHave09 = 0;
	public static double dItemProductHave10 = 0;

	/// <summary> 部屋に並べる商品の最大数（位置のテーブルは10個） </summary>
	public static int iProduct01Max = 10;
	public static int iProduct02Max = 10;
	public static int iProduct03Max = 10;
	public static int iProduct04Max = 10;
	public static int iProduct05Max = 10;
	public static int iProduct06Max = 10;
	public static int iProduct07Max = 10;
	public static int iProduct08Max = 10;
	public static int iProduct09Max = 10;
	public static int iProduct10Max = 10;

	/// <summary> 1つで1秒に増えるねずみの数 </summary>
	public static double dAddFixSecoundMobProLv01 = 0.1;
	/// <summary>
	/// Base per-second rate of one item; each of the three upgrades in state 2 doubles it, so the
	/// effective rate can reach eight times this value.
	/// </summary>
	public static double dAddFixSecoundMobProLv02 = 1;
	public static double dAddFixSecoundMobProLv03 = 8;
	public static double dAddFixSecoundMobProLv04 = 47;
	public static double dAddFixSecoundMobProLv05 = 260;
	public static double dAddFixSecoundMobProLv06 = 1400;
	public static double dAddFixSecoundMobProLv07 = 7800;
	public static double dAddFixSecoundMobProLv08 = 44000;
	public static double dAddFixSecoundMobProLv09 = 260000;
	public static double dAddFixSecoundMobProLv10 = 1600000;

	/// <summary> 商品の値段（ねずみの数） </summary>
	public static ulong uProduct01Price = 10;
	/// <summary>
	/// These are ulong because the later prices pass the int range (Product09 costs 5,100,000,000),
	/// and buyProduct compares them with uGenerateMobNo.
	/// </summary>
	public static ulong uProduct02Price = 100;
	public static ulong uProduct03Price = 1100;
	public static ulong uProduct04Price = 12000;
	public static ulong uProduct05Price = 130000;
	public static ulong uProduct06Price = 1400000;
	public static ulong uProduct07Price = 20000000;
	public static ulong uProduct08Price = 330000000;
	public static ulong uProduct09Price = 5100000000;
	public static ulong uProduct10Price = 75000000000;

	/// <summary> 強化アイテム2つ目、3つ目が開く所持数 </summary>
	public static double dItemProductHaveUnLock01_2 = 5;
	/// <summary>
	/// buyProduct compares the new held count with these using &gt;=, so with 5 the second upgrade
	/// opens on the fifth purchase, and with 10 the third opens on the tenth. These names end in
	/// the single step digit, unlike the two-digit product number.
	/// </summary>
	public static double dItemProductHaveUnLock01_3 = 10;
	public static double dItemProductHaveUnLock02_2 = 5;
	public static double dItemProductHaveUnLock02_3 = 10;
	public static double dItemProductHaveUnLock03_2 = 5;
	public static double dItemProductHaveUnLock03_3 = 10;
	public static double dItemProductHaveUnLock04_2 = 5;
	public static double dItemProductHaveUnLock04_3 = 10;
	public static double dItemProductHaveUnLock05_2 = 5;
	public static double dItemProductHaveUnLock05_3 = 10;
	public static double dItemProductHaveUnLock06_2 = 5;
	public static double dItemProductHaveUnLock06_3 = 10;
	public static double dItemProductHaveUnLock07_2 = 5;
	public static double dItemProductHaveUnLock07_3 = 10;
	public static double dItemProductHaveUnLock08_2 = 5;
	public static double dItemProductHaveUnLock08_3 = 10;
	public static double dItemProductHaveUnLock09_2 = 5;
	public static double dItemProductHaveUnLock09_3 = 10;
	public static double dItemProductHaveUnLock10_2 = 5;
	public static double dItemProductHaveUnLock10_3 = 10;

	/// <summary>
	/// ItemPopUp reads these as sProduct plus the two-digit number plus Name.
	/// </summary>
	public static string sProduct01Name = "下水道";
	public static string sProduct02Name = "チーズキッチン";
	public static string sProduct03Name = "ハーメルン";
	public static string sProduct04Name = "魔法の蔵";
	public static string sProduct05Name = "ネズミ貿易";
	public static string sProduct06Name = "出会いの場";
	public static string sProduct07Name = "ネズミの種";
	public static string sProduct08Name = "ネズミの天使";
	public static string sProduct09Name = "遊園地";
	public static string sProduct10Name = "ネズミの王国";

	/////////////////////////////////////////////////
	//				新着アイコン
	/////////////////////////////////////////////////
	public static bool bExit01NewIconFlg, bExit02NewIconFlg, bExit03NewIconFlg, bExit04NewIconFlg, bExit05NewIconFlg;
	public static bool bExitShop01NewIconFlg, bExitShop02NewIconFlg, bExitShop03NewIconFlg, bExitShop04NewIconFlg, bExitShop05NewIconFlg;
	/// <summary>
	/// buyProduct sets the bProductNN flags by reflection, so each name must keep its two-digit
	/// form.
	/// </summary>
	public static bool bProduct01NewIconFlg, bProduct02NewIconFlg, bProduct03NewIconFlg, bProduct04NewIconFlg, bProduct05NewIconFlg;
	public static bool bProduct06NewIconFlg, bProduct07NewIconFlg, bProduct08NewIconFlg, bProduct09NewIconFlg, bProduct10NewIconFlg;

	/////////////////////////////////////////////////
	//				URL（このマシンを指す設定）
	/////////////////////////////////////////////////
	public static string AndroidReviewUrl = "http://localhost/review";
	public static string AndroidLineUrl = "http://localhost/share/line";
	public static string AndroidTwitterUrl = "http://localhost/share/twitter";
	public static string AndroidAliceIkuseiUrl = "http://localhost/app/AliceIkusei";
	public static string AndroidAliceEscapeUrl = "http://localhost/app/AliceEscape";
	public static string AndroidYandereIkuseiUrl = "http://localhost/app/YandereIkusei";
	public static string AndroidKuroyukiHimeUrl = "http://localhost/app/KuroyukiHime";
	public static string AndroidAkazukinEscapeUrl = "http://localhost/app/AkazukinEscape";

	/// <summary>
	/// 1秒に増えるねずみの数を商品01から10の合計で計算する（ボーナスの倍率をかける）
	/// 画面に出すねずみの最大数も合わせて変更する
	/// </summary>
	public void totalAddMob(){
		// Sums the ten products' rates. The label name built below, such as Product07_detail2,
		// only supplies the two digits that dAddFixSecoundMobPro cuts out.
		double dTotal = 0;
		for(int i = 1; i <= 10; i++){
			dTotal += dAddFixSecoundMobPro("Product" + i.ToString("00") + "_detail2");
		}
		// Example: products totalling 100 per second with dAddBonus at 1.5 give 150.
		dAddSecoundMob = dTotal * dAddBonus;
		Exit.changeMaxMobNo();
	}

	/// <summary>
	/// 商品1種類で1秒に増えるねずみの数：所持数×1つの数、強化アイテム1つごとに2倍
	/// </summary>
	/// <param name="strLabelName">ProductNN_detail2</param>
	public static double dAddFixSecoundMobPro(string strLabelName){
		// Takes the two characters after Product, so Product03_detail2 gives 03. If those digits
		// match no existing field, GetField returns null and the GetValue call throws.
		string strNo = strLabelName.Substring("Product".Length, 2);
		double dHave = (double)typeof(GameSettingMng).GetField("dItemProductHave" + strNo).GetValue(null);
		double dPro = (double)typeof(GameSettingMng).GetField("dAddFixSecoundMobProLv" + strNo).GetValue(null);
		// Upgrade keys run from ItemStrengthProductNN_01 to _03. A missing key reads as 0, and
		// only the value 2, which ItemPopUp writes when an upgrade is taken, doubles the rate.
		for(int i = 1; i <= 3; i++){
			if(PlayerPrefs.GetInt("ItemStrengthProduct" + strNo + "_" + i.ToString("00")) == 2){
				dPro *= 2;
			}
		}
		// Example: product 03 with a base rate of 8, four held and two upgrades taken gives 8 × 2
		// × 2 × 4 = 128 per second.
		return dHave * dPro;
	}
}
