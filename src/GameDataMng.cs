/*
 * Loads saved play counters and flags from PlayerPrefs into static fields of GameSettingMng when
 * the object wakes, and writes them back when the application quits. Counters are kept as decimal
 * strings and parsed to ulong, because PlayerPrefs only stores int, float and string. After
 * loading, "new item" flags are worked out from stored ints, and GamePlayMng is told to show its
 * icon if any product flag is set. A reset toggle, read only at save time, makes quitting wipe all
 * prefs instead of saving them.
 */
using UnityEngine;

public class GameDataMng : MonoBehaviour {

	/// <summary>
	/// Must carry a UISprite component, because Awake reads it and changeResetFlg changes its
	/// sprite.
	/// </summary>
	public GameObject goResetBtn;

	private UISprite uisResetBtn;
	/// <summary>
	/// Set only by changeResetFlg and read only in execSaveData, so toggling it has no effect until
	/// the application quits.
	/// </summary>
	private bool resetFlg = false;
	/// <summary>
	/// Cached in Awake before screenNewIcon runs, because screenNewIcon calls into it.
	/// </summary>
	private GamePlayMng gpMng;
	private GameStatusMng gsMng;

	// Use this for initialization
	void  Awake () {

		// The component is looked up by its type-name string and cast, so goResetBtn must have a
		// UISprite before Awake runs.
		uisResetBtn = (UISprite)goResetBtn.GetComponent("UISprite");
		
		gpMng = gameObject.GetComponent<GamePlayMng>();
		gsMng = gameObject.GetComponent<GameStatusMng>();
		
		//ゲームのデータの読み込み処理
		if (PlayerPrefs.HasKey("AppQuietMobNo")) {
			// The key "AppQuietMobNo" is the one execSaveData writes from uGenerateMobNo, so the
			// value round-trips. ulong.Parse throws if the stored text is not a plain unsigned
			// number. A value like 5000000000 survives only because it is stored as a string,
			// since it would not fit an int pref.
			GameSettingMng.uGenerateMobNo = ulong.Parse(PlayerPrefs.GetString("AppQuietMobNo"));
		}
		
		if (PlayerPrefs.HasKey("GenerateMobNoAll")) {
			GameSettingMng.uGenerateMobNoAll = ulong.Parse(PlayerPrefs.GetString("GenerateMobNoAll"));
		}
		
		if (PlayerPrefs.HasKey("TapNoHis")) {
			GameSettingMng.uTapNoHis = ulong.Parse(PlayerPrefs.GetString("TapNoHis"));
		}
		
		if (PlayerPrefs.HasKey("TapMobNoHis")) {
			GameSettingMng.uTapMobNoHis = ulong.Parse(PlayerPrefs.GetString("TapMobNoHis"));
		}
		
		if (PlayerPrefs.HasKey("MonstarAtkNo")) {
			GameSettingMng.uMonstarAtkNo = ulong.Parse(PlayerPrefs.GetString("MonstarAtkNo"));
		}
		
		if (PlayerPrefs.HasKey("MonstarDestroyNo")) {
			GameSettingMng.uMonstarDestroyNo = ulong.Parse(PlayerPrefs.GetString("MonstarDestroyNo"));
		}
		
		if (PlayerPrefs.HasKey("EatedMobNo")) {
			GameSettingMng.uEatedMobNo = ulong.Parse(PlayerPrefs.GetString("EatedMobNo"));
		}

		if (PlayerPrefs.HasKey("DefeatMonstarHave")) {
			// Read with GetInt, unlike the counters above, because these values are stored as int.
			GameSettingMng.iDefeatMonstarHave = PlayerPrefs.GetInt("DefeatMonstarHave");
		}

		if (PlayerPrefs.HasKey("DefeatMonstarHaveMax")) {
			GameSettingMng.iDefeatMonstarHaveMax = PlayerPrefs.GetInt("DefeatMonstarHaveMax");
		}

		// Order matters here: screenNewIcon reads the product flags that
		// readSaveProdctShopNewIconData sets, so it must come last.
		readSaveExitNewIconData();
		readSaveExitShopNewIconData();
		readSaveProdctShopNewIconData();
		screenNewIcon();
	}


	/// <summary>
	/// Each call flips the flag and swaps the button sprite to match: "Button_ZoomCancel" while a
	/// reset is armed, "Button_Plus" when it is not.
	/// </summary>
	public void changeResetFlg () {
		if (!resetFlg) {
			uisResetBtn.spriteName = "Button_ZoomCancel";
			resetFlg = true;
		} else {
			uisResetBtn.spriteName = "Button_Plus";
			resetFlg = false;
		}
	}
	
	/// <summary>
	/// The SetString and the field write come before DeleteAll, and DeleteAll removes every key,
	/// including the one just set. As a result, only the in-memory uGenerateMobNo = 0 outlives this
	/// call, while the other static counters keep their values until they are next loaded. Save
	/// then writes the emptied store to disk.
	/// </summary>
	public void allResetPrefs () {
		
		Debug.Log("allResetPrefs!!!!!!!!!!!!");
		
		PlayerPrefs.SetString("GenerateMobNoAll","0");
		GameSettingMng.uGenerateMobNo = 0;

		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}
	
	
	/// <summary>
	/// Leaves uObj untouched when the key is missing, which is why it is passed by ref rather than
	/// returned. This matches the load pattern written out in Awake.
	/// </summary>
	private void readSaveData (string sPpKey, ref ulong uObj) {
		if (PlayerPrefs.HasKey(sPpKey)) {
			uObj = ulong.Parse(PlayerPrefs.GetString(sPpKey));
		}
	}

	private void readSaveData (string sPpKey, ref int iObj) {
		if (PlayerPrefs.HasKey(sPpKey)) {
			iObj = PlayerPrefs.GetInt(sPpKey);
		}
	}

	/// <summary>
	/// PlayerPrefs has no bool type, so true is stored as 1 and false as 0.
	/// </summary>
	public void setPreBonusFlg (bool flg) {
		if (flg) {
			PlayerPrefs.SetInt("PreBonusFlg",1);
		} else {
			PlayerPrefs.SetInt("PreBonusFlg",0);
		}
	}

	/// <summary>
	/// GetInt returns 0 for a missing key, so an absent key gives false. Only an exact 1 sets a
	/// flag; a stored 2, for example, gives false.
	/// </summary>
	private void readSaveExitNewIconData () {
		if (PlayerPrefs.GetInt("Exit05NewIcon") == 1) {
			GameSettingMng.bExit05NewIconFlg = true;
		} else {
			GameSettingMng.bExit05NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("Exit04NewIcon") == 1) {
			GameSettingMng.bExit04NewIconFlg = true;
		} else {
			GameSettingMng.bExit04NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("Exit03NewIcon") == 1) {
			GameSettingMng.bExit03NewIconFlg = true;
		} else {
			GameSettingMng.bExit03NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("Exit02NewIcon") == 1) {
			GameSettingMng.bExit02NewIconFlg = true;
		} else {
			GameSettingMng.bExit02NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("Exit01NewIcon") == 1) {
			GameSettingMng.bExit01NewIconFlg = true;
		} else {
			GameSettingMng.bExit01NewIconFlg = false;
		}
	}
	/// <summary>
	/// This only ever passes true. If no product flag is set, no call is made, and the icon is left
	/// as GamePlayMng already has it.
	/// </summary>
	private void screenNewIcon () {
		if (
			GameSettingMng.bProduct01NewIconFlg ||
			GameSettingMng.bProduct02NewIconFlg ||
			GameSettingMng.bProduct03NewIconFlg ||
			GameSettingMng.bProduct04NewIconFlg ||
			GameSettingMng.bProduct05NewIconFlg ||
			GameSettingMng.bProduct06NewIconFlg ||
			GameSettingMng.bProduct07NewIconFlg ||
			GameSettingMng.bProduct08NewIconFlg ||
			GameSettingMng.bProduct09NewIconFlg ||
			GameSettingMng.bProduct10NewIconFlg
			) {
			//聖遺物が出現した場合
			gpMng.newItemIconProChange(true);
		}
	}

	/// <summary>
	/// Same rule as readSaveExitNewIconData: a key must hold exactly 1 to set its flag, and a
	/// missing key reads as 0.
	/// </summary>
	private void readSaveExitShopNewIconData () {
		if (PlayerPrefs.GetInt("ExitShop05NewIcon") == 1) {
			GameSettingMng.bExitShop05NewIconFlg = true;
		} else {
			GameSettingMng.bExitShop05NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ExitShop04NewIcon") == 1) {
			GameSettingMng.bExitShop04NewIconFlg = true;
		} else {
			GameSettingMng.bExitShop04NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ExitShop03NewIcon") == 1) {
			GameSettingMng.bExitShop03NewIconFlg = true;
		} else {
			GameSettingMng.bExitShop03NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ExitShop02NewIcon") == 1) {
			GameSettingMng.bExitShop02NewIconFlg = true;
		} else {
			GameSettingMng.bExitShop02NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ExitShop01NewIcon") == 1) {
			GameSettingMng.bExitShop01NewIconFlg = true;
		} else {
			GameSettingMng.bExitShop01NewIconFlg = false;
		}
	}

	/// <summary>
	/// A product counts as new when its unlock key is 1 but its matching Shop key is not 1. For
	/// example, unlock 1 with the shop key missing or 0 gives true, while unlock 1 with shop 1
	/// gives false. An unlock of 0 always gives false.
	/// </summary>
	private void readSaveProdctShopNewIconData () {
		if (PlayerPrefs.GetInt("ItemProductHaveUnLockScreen01_2") == 1 && PlayerPrefs.GetInt("ItemProductHaveUnLockScreenShop01_2") != 1) {
			GameSettingMng.bProduct01NewIconFlg = true;
		} else {
			GameSettingMng.bProduct01NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ItemProductHaveUnLockScreen02_2") == 1 && PlayerPrefs.GetInt("ItemProductHaveUnLockScreenShop02_2") != 1) {
			GameSettingMng.bProduct02NewIconFlg = true;
		} else {
			GameSettingMng.bProduct02NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ItemProductHaveUnLockScreen03_2") == 1 && PlayerPrefs.GetInt("ItemProductHaveUnLockScreenShop03_2") != 1) {
			GameSettingMng.bProduct03NewIconFlg = true;
		} else {
			GameSettingMng.bProduct03NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ItemProductHaveUnLockScreen04_2") == 1 && PlayerPrefs.GetInt("ItemProductHaveUnLockScreenShop04_2") != 1) {
			GameSettingMng.bProduct04NewIconFlg = true;
		} else {
			GameSettingMng.bProduct04NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ItemProductHaveUnLockScreen05_2") == 1 && PlayerPrefs.GetInt("ItemProductHaveUnLockScreenShop05_2") != 1) {
			GameSettingMng.bProduct05NewIconFlg = true;
		} else {
			GameSettingMng.bProduct05NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ItemProductHaveUnLockScreen06_2") == 1 && PlayerPrefs.GetInt("ItemProductHaveUnLockScreenShop06_2") != 1) {
			GameSettingMng.bProduct06NewIconFlg = true;
		} else {
			GameSettingMng.bProduct06NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ItemProductHaveUnLockScreen07_2") == 1 && PlayerPrefs.GetInt("ItemProductHaveUnLockScreenShop07_2") != 1) {
			GameSettingMng.bProduct07NewIconFlg = true;
		} else {
			GameSettingMng.bProduct07NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ItemProductHaveUnLockScreen08_2") == 1 && PlayerPrefs.GetInt("ItemProductHaveUnLockScreenShop08_2") != 1) {
			GameSettingMng.bProduct08NewIconFlg = true;
		} else {
			GameSettingMng.bProduct08NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ItemProductHaveUnLockScreen09_2") == 1 && PlayerPrefs.GetInt("ItemProductHaveUnLockScreenShop09_2") != 1) {
			GameSettingMng.bProduct09NewIconFlg = true;
		} else {
			GameSettingMng.bProduct09NewIconFlg = false;
		}
		if (PlayerPrefs.GetInt("ItemProductHaveUnLockScreen10_2") == 1 && PlayerPrefs.GetInt("ItemProductHaveUnLockScreenShop10_2") != 1) {
			GameSettingMng.bProduct10NewIconFlg = true;
		} else {
			GameSettingMng.bProduct10NewIconFlg = false;
		}
	}

	/// <summary>
	/// When Frg is true, keyNo 2 stores 2 and any other keyNo, including the default 0, stores 1.
	/// When Frg is false, 0 is stored whatever keyNo is.
	/// </summary>
	public void reviewComp (bool Frg, int keyNo = 0) {
		if (Frg) {
			if (keyNo == 2) {
				PlayerPrefs.SetInt("ReviewFlg",2);
			} else {
				PlayerPrefs.SetInt("ReviewFlg",1);
			}
		} else {
			PlayerPrefs.SetInt("ReviewFlg",0);
		}
	}

	/// <summary>
	/// Every save path runs from here, on quit.
	/// </summary>
	void OnApplicationQuit () {

		execSaveData();
	}
	
	void OnApplicationPause(bool isPause) {

		// Quit is requested only when the app goes into pause, not when it resumes, so
		// backgrounding the app leads into the quit path.
		if (isPause) {
			Application.Quit();
		}



	}

	//セーブ
	private void execSaveData () {

		// An armed reset takes priority, so nothing is saved and all prefs are wiped.
		if (resetFlg) {
			allResetPrefs();
			PlayerPrefs.Save();
		} else {
			// These locals shadow the fields cached in Awake and fetch the same components again.
			GamePlayMng gpMng = gameObject.GetComponent<GamePlayMng>();
			GameStatusMng gsMng = gameObject.GetComponent<GameStatusMng>();
			
			// When GSMNGPause returns true, prefs are wiped exactly as with an armed reset.
			if (gsMng.GSMNGPause()) {
				allResetPrefs();
			} else {
				System.DateTime dtNow = System.DateTime.Now;
				// Ticks counts 100-nanosecond intervals of local time. It is stored as a string
				// because a long does not fit an int pref.
				long lNout = dtNow.Ticks;
					
				PlayerPrefs.SetString("ApplicationQuitTime",lNout.ToString());
				PlayerPrefs.SetString("AppQuietMobNo",GameSettingMng.uGenerateMobNo.ToString());
				PlayerPrefs.SetString("GenerateMobNoAll",GameSettingMng.uGenerateMobNoAll.ToString());
				PlayerPrefs.SetString("TapNoHis",GameSettingMng.uTapNoHis.ToString());
				PlayerPrefs.SetString("TapMobNoHis",GameSettingMng.uTapMobNoHis.ToString());
				PlayerPrefs.SetString("MonstarAtkNo",GameSettingMng.uMonstarAtkNo.ToString());
				PlayerPrefs.SetString("MonstarDestroyNo",GameSettingMng.uMonstarDestroyNo.ToString());
				PlayerPrefs.SetString("EatedMobNo",GameSettingMng.uEatedMobNo.ToString());
				// DefeatMonstarHaveMax is loaded in Awake but is not written here.
				PlayerPrefs.SetInt("DefeatMonstarHave",GameSettingMng.iDefeatMonstarHave);
				
				// There is no explicit PlayerPrefs.Save on this path. The writes above depend on
				// Unity flushing prefs as the application quits.
				gpMng.GPMNGPause();
			}		
		}
	}
	
	//セーブ
	static public void saveDataRead () {
		//聖遺物
		GameSettingMng.dItemProductHave01 = PlayerPrefs.GetInt("ItemProductHave01",0);
		// Each GetInt falls back to 0 for a missing key, so a fresh install reads every product as
		// not held. This method is static, so it can be called without a GameDataMng instance.
		GameSettingMng.dItemProductHave02 = PlayerPrefs.GetInt("ItemProductHave02",0);
		GameSettingMng.dItemProductHave03 = PlayerPrefs.GetInt("ItemProductHave03",0);
		GameSettingMng.dItemProductHave04 = PlayerPrefs.GetInt("ItemProductHave04",0);
		GameSettingMng.dItemProductHave05 = PlayerPrefs.GetInt("ItemProductHave05",0);
		GameSettingMng.dItemProductHave06 = PlayerPrefs.GetInt("ItemProductHave06",0);
		GameSettingMng.dItemProductHave07 = PlayerPrefs.GetInt("ItemProductHave07",0);
		GameSettingMng.dItemProductHave08 = PlayerPrefs.GetInt("ItemProductHave08",0);
		GameSettingMng.dItemProductHave09 = PlayerPrefs.GetInt("ItemProductHave09",0);
		GameSettingMng.dItemProductHave10 = PlayerPrefs.GetInt("ItemProductHave10",0);
		
		//ガチャＬＶ１解除
		//ガチャＬＶ２解除
		//ガチャＬＶ３解除
		//ガチャＬＶ４解除
		//ガチャＬＶ５解除
		//ガチャＬＶ６解除
		//ガチャＬＶ７解除
		//ガチャＬＶ８解除
		//ガチャＬＶ９解除
		//ガチャＬＶ１０解除
		if (GameSettingMng.dItemProductHave10 > 0) {
			// The highest-numbered product held sets the level as its index plus one. For example,
			// if product 05 is held and 06 to 10 are 0, the chain stops at 6 whatever 01 to 04
			// hold. If none are held, the level is 1.
			GameSettingMng.iMonstarMaxLv = 11;
		} else if (GameSettingMng.dItemProductHave09 > 0) {
			GameSettingMng.iMonstarMaxLv = 10;
		} else if (GameSettingMng.dItemProductHave08 > 0) {
			GameSettingMng.iMonstarMaxLv = 9;
		} else if (GameSettingMng.dItemProductHave07 > 0) {
			GameSettingMng.iMonstarMaxLv = 8;
		} else if (GameSettingMng.dItemProductHave06 > 0) {
			GameSettingMng.iMonstarMaxLv = 7;
		} else if (GameSettingMng.dItemProductHave05 > 0) {
			GameSettingMng.iMonstarMaxLv = 6;
		} else if (GameSettingMng.dItemProductHave04 > 0) {
			GameSettingMng.iMonstarMaxLv = 5;
		} else if (GameSettingMng.dItemProductHave03 > 0) {
			GameSettingMng.iMonstarMaxLv = 4;
		} else if (GameSettingMng.dItemProductHave02 > 0) {
			GameSettingMng.iMonstarMaxLv = 3;
		} else if (GameSettingMng.dItemProductHave01 > 0) {
			GameSettingMng.iMonstarMaxLv = 2;
		} else {
			GameSettingMng.iMonstarMaxLv = 1;
		}
	}

	public void itemReset () {
		//聖遺物
		PlayerPrefs.SetInt("ItemProduct01",0);
		// Keys are set to 0 rather than deleted. Unlike allResetPrefs, this leaves the stored
		// counters alone, does not touch GameSettingMng fields, and does not call Save.
		PlayerPrefs.SetInt("ItemProduct02",0);
		PlayerPrefs.SetInt("ItemProduct03",0);
		PlayerPrefs.SetInt("ItemProduct04",0);
		PlayerPrefs.SetInt("ItemProduct05",0);
		PlayerPrefs.SetInt("ItemProduct06",0);
		PlayerPrefs.SetInt("ItemProduct07",0);
		PlayerPrefs.SetInt("ItemProduct08",0);
		PlayerPrefs.SetInt("ItemProduct09",0);
		PlayerPrefs.SetInt("ItemProduct10",0);
		
		//ガチャ
		PlayerPrefs.SetInt("ItemProductHave01",0);
		// These are the same keys saveDataRead reads, so once it runs again iMonstarMaxLv falls
		// back to 1.
		PlayerPrefs.SetInt("ItemProductHave02",0);
		PlayerPrefs.SetInt("ItemProductHave03",0);
		PlayerPrefs.SetInt("ItemProductHave04",0);
		PlayerPrefs.SetInt("ItemProductHave05",0);
		PlayerPrefs.SetInt("ItemProductHave06",0);
		PlayerPrefs.SetInt("ItemProductHave07",0);
		PlayerPrefs.SetInt("ItemProductHave08",0);
		PlayerPrefs.SetInt("ItemProductHave09",0);
		PlayerPrefs.SetInt("ItemProductHave10",0);
		
		//ものみの穴
		PlayerPrefs.SetInt("ItemExit01",0);
		// Clears only the item keys. The Exit new-icon keys read by readSaveExitNewIconData are
		// left as they were.
		PlayerPrefs.SetInt("ItemExit02",0);
		PlayerPrefs.SetInt("ItemExit03",0);
		PlayerPrefs.SetInt("ItemExit04",0);
		PlayerPrefs.SetInt("ItemExit05",0);
		
		//ショップアイテムガチャ
		//ガチャ０１
		PlayerPrefs.SetInt("ItemStrengthProduct01_01",0);
		// Each of the ten groups has three keys, with the suffixes _01 to _03.
		PlayerPrefs.SetInt("ItemStrengthProduct01_02",0);
		PlayerPrefs.SetInt("ItemStrengthProduct01_03",0);
		//ガチャ０２
		PlayerPrefs.SetInt("ItemStrengthProduct02_01",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct02_02",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct02_03",0);	
		//ガチャ０３
		PlayerPrefs.SetInt("ItemStrengthProduct03_01",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct03_02",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct03_03",0);	
		//ガチャ０４
		PlayerPrefs.SetInt("ItemStrengthProduct04_01",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct04_02",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct04_03",0);	
		//ガチャ０５
		PlayerPrefs.SetInt("ItemStrengthProduct05_01",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct05_02",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct05_03",0);	
		//ガチャ０６
		PlayerPrefs.SetInt("ItemStrengthProduct06_01",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct06_02",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct06_03",0);	
		//ガチャ０７
		PlayerPrefs.SetInt("ItemStrengthProduct07_01",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct07_02",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct07_03",0);	
		//ガチャ０８
		PlayerPrefs.SetInt("ItemStrengthProduct08_01",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct08_02",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct08_03",0);	
		//ガチャ０９
		PlayerPrefs.SetInt("ItemStrengthProduct09_01",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct09_02",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct09_03",0);	
		//ガチャ１０
		PlayerPrefs.SetInt("ItemStrengthProduct10_01",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct10_02",0);	
		PlayerPrefs.SetInt("ItemStrengthProduct10_03",0);	
		
		//聖遺物獲得なので
		PlayerPrefs.SetString("dAddFixSecoundMobProLv01",string.Empty);
		PlayerPrefs.SetString("dAddFixSecoundMobProLv02",string.Empty);
		PlayerPrefs.SetString("dAddFixSecoundMobProLv03",string.Empty);
		PlayerPrefs.SetString("dAddFixSecoundMobProLv04",string.Empty);
		PlayerPrefs.SetString("dAddFixSecoundMobProLv05",string.Empty);
		PlayerPrefs.SetString("dAddFixSecoundMobProLv06",string.Empty);
		PlayerPrefs.SetString("dAddFixSecoundMobProLv07",string.Empty);
		PlayerPrefs.SetString("dAddFixSecoundMobProLv08",string.Empty);
		PlayerPrefs.SetString("dAddFixSecoundMobProLv09",string.Empty);
		PlayerPrefs.SetString("dAddFixSecoundMobProLv10",string.Empty);	
	}
	
}
