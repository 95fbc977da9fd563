/*
 * Switches the main screen between home and two panels, shop and status, each created by
 * MyLibrary.MyMethod.setInstantiate under goParrentObj and kept in goTmp. Which panel is open
 * lives in the static GameStatusMng.bShopActiveFlg and bStatusActiveFlg, so opening one panel
 * first destroys the other and unloads unused assets. popupObj drives each switch, also hiding or
 * showing ads, gating buttons by tutorial progress and clearing new-item marks, while swithChange
 * sets each tab's collider and tint. Awake needs an object tagged Manager holding both
 * GameStatusMng and GamePlayMng.
 */
using UnityEngine;

public class ButtonMng : MonoBehaviour {
	public GameObject	goBtnShop;
	public GameObject	goBtnStatus;
	public GameObject	goBtnHome;
	public GameObject	goHome;
	/// <summary>
	/// Sprite of goHome, hidden while the shop or status panel is open and shown again on return
	/// home.
	/// </summary>
	private UISprite	uisHome;
	public GameObject	goParrentObj;
	/// <summary>
	/// The one panel currently created by popupObj, or null after it is destroyed; the static
	/// active flags say which prefab it holds.
	/// </summary>
	private GameObject	goTmp;

	public GameObject	goDruggableGame;
	public GameObject	goLabel_NowMobAdd;
	private GameStatusMng gsMng;
	private GamePlayMng	gpMng;

	public GameObject	goMarginSet;
	public GameObject	goWallAdBtn;
	
	/// <summary>
	/// Starts in the home state: shop and status tabs clickable and dimmed, home tab bright. Both
	/// manager lookups throw if no object tagged Manager exists.
	/// </summary>
	void Awake() {
		swithChange(goBtnShop, false);
		swithChange(goBtnStatus, false);
		swithChange(goBtnHome, true, "Home");

		uisHome = goHome.GetComponent<UISprite>();

		gsMng = GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>();
		gpMng = GameObject.FindWithTag("Manager").GetComponent<GamePlayMng>();
	}

	/// <summary>
	/// Reads only popupObj[0]; values other than shop, home and status do nothing. Tutorial gates
	/// differ: at progress 5 the status case runs but the shop case returns, and at 4 or below both
	/// return.
	/// </summary>
	public void popupObj(string[] popupObj) {
		string strTmp = popupObj[0];

		switch (strTmp) {
		case "shop":
			if(gsMng.getPPTutorial() <= 5){return;}
			goWallAdBtn.SetActive(false);
			AdsManager.instance.ctrlShowIcon(1, false);
			if(gsMng.getPPTutorial() >= 8) {
				// Random.Range with ints excludes the upper bound, so iTmp is 1, 2 or 3 and the
				// interstitial shows one time in three, only from tutorial step 8 on.
				int iTmp = Random.Range(1,4);
				if(iTmp%3 == 0) {AdsManager.instance.ctrlShowIntersU(true);}
			}
			gpMng.newItemIconChange(false);
			gpMng.newItemIconProChange(false);
			
			changeExitNewIconFlg();
			
			changeProductIconFlg();
			
			goParrentObj.GetComponent<ScrollReset>().resetScroll();
			// Opening the shop at tutorial step 7 closes the arrow and shows tutorial popup 8.
			if(gsMng.getPPTutorial() == 7) {
				gpMng.closeTutoArrow();
				gpMng.tutorialPopUp(8);
			}

			uisHome.enabled = false;
			
			// Reopening the shop while it is open only repeats the steps above; otherwise an open
			// status panel is destroyed first so goTmp never holds two panels.
			if(!GameStatusMng.bShopActiveFlg) {
				if(GameStatusMng.bStatusActiveFlg) {
					Destroy(goTmp);
					goTmp = null;
					Resources.UnloadUnusedAssets();
					GameStatusMng.bStatusActiveFlg = false;
				}
				goTmp = MyLibrary.MyMethod.setInstantiate("DruggableShop");
				// The shop panel sits at y -1140 under goParrentObj; the status panel uses -795.
				MyLibrary.MyMethod.setParrent(ref goTmp, ref goParrentObj, Vector3.one, new Vector3(0f,-1140f,0), "Under");
				goTmp.name = "DruggableShop";
				GameStatusMng.bShopActiveFlg = true;
				// Tab states after opening: shop is bright and unclickable, status and home are
				// dimmed and clickable.
				swithChange(goBtnStatus, false);
				swithChange(goBtnShop, true);
				swithChange(goBtnHome, false);
			}

			goMarginSet.SetActive(false);
		break;
		case "home":
			goParrentObj.GetComponent<ScrollReset>().resetScroll();
			goWallAdBtn.SetActive(true);
			AdsManager.instance.ctrlShowIcon(1, true);


			// With no panel open, home only resets the scroll and restores the ads; the labels and
			// margin set are refreshed only when a panel is closed here.
			if(GameStatusMng.bShopActiveFlg || GameStatusMng.bStatusActiveFlg) {
				uisHome.enabled = true;
				Destroy(goTmp);
				goTmp = null;
				Resources.UnloadUnusedAssets();
				if(GameStatusMng.bShopActiveFlg) {
					GameStatusMng.bShopActiveFlg = false;
				}else if(GameStatusMng.bStatusActiveFlg) {
					GameStatusMng.bStatusActiveFlg = false;
				}	
				swithChange(goBtnStatus, false);
				swithChange(goBtnShop, false);
				// Passing Home makes the home tab bright and keeps its collider enabled despite
				// switchFlg true.
				swithChange(goBtnHome, true, "Home");

				// Refreshes the shop labels and the per-second count on returning home.
				goDruggableGame.GetComponent<GameShop>().labelChange();
				goLabel_NowMobAdd.GetComponent<Label>().dispAddSecoundMob();
				goMarginSet.SetActive(true);
			}
		break;
		case "status":
			if(gsMng.getPPTutorial() <= 4){return;}  // チュートリアル４まではボタンを押せないようにする
			goWallAdBtn.SetActive(false);
			AdsManager.instance.ctrlShowIcon(1, false);
			if(gsMng.getPPTutorial() >= 8) {
				int iTmp = Random.Range(1,4);
				if(iTmp%3 == 0) {AdsManager.instance.ctrlShowIntersU(true);}
			}
			goParrentObj.GetComponent<ScrollReset>().resetScroll();
			// Unlike the shop case, the home sprite is hidden only when the status panel is newly
			// created.
			if(!GameStatusMng.bStatusActiveFlg) {
				uisHome.enabled = false;
				if(GameStatusMng.bShopActiveFlg) {
					Destroy(goTmp);
					goTmp = null;
					Resources.UnloadUnusedAssets();
					GameStatusMng.bShopActiveFlg = false;
				}
				goTmp = MyLibrary.MyMethod.setInstantiate("DruggableStatus");
				MyLibrary.MyMethod.setParrent(ref goTmp, ref goParrentObj, Vector3.one, new Vector3(0f,-795f,0), "Under");
				goTmp.name = "DruggableStatus";
				GameStatusMng.bStatusActiveFlg = true;
				swithChange(goBtnStatus, true);
				swithChange(goBtnShop, false);
				swithChange(goBtnHome, false);
			}

			goMarginSet.SetActive(false);

		break;
		}
	}
	/**
	 * ボタンの切換 true なら消灯状態で使用不可、false なら点灯状態で使用可能に
	 *
	 * ボタンが消灯している場合に明るく表示したいときは switchFlg は true
	 * ボタンが消灯している場合に暗く表示したいときは switchFlg は false
	 * */
	public void swithChange(GameObject changeObj, bool switchFlg, string btnName = "") {
		// Needs a BoxCollider and a UISprite on changeObj; false gives tint (150,150,150) with the
		// collider on, true gives full white with the collider off.
		if(switchFlg == false) {
			changeObj.GetComponent<BoxCollider>().enabled = true;
			changeObj.GetComponent<UISprite>().color = new Color32(150,150,150,255);
		}else if(switchFlg == true) {
			changeObj.GetComponent<BoxCollider>().enabled = false;
			changeObj.GetComponent<UISprite>().color = new Color32(255,255,255,255);
		}
		// ホームボタンの時は無条件でボタン点灯
		if(btnName == "Home") {
			changeObj.GetComponent<BoxCollider>().enabled = true;
			changeObj.GetComponent<UISprite>().color = new Color32(255,255,255,255);
		}
		
	}


	/// <summary>
	/// For each of five entries whose exit new-icon flag is set, records the shop-side flag as 1 in
	/// PlayerPrefs and in the static field, so a later shop opening skips that entry.
	/// </summary>
	private void changeExitNewIconFlg() {
		
		// 図鑑のNewiconのフラグをFalseにする
		if(GameSettingMng.bExit05NewIconFlg && !GameSettingMng.bExitShop05NewIconFlg) {
			PlayerPrefs.SetInt("ExitShop05NewIcon", 1);
			GameSettingMng.bExitShop05NewIconFlg = true;
		}
		if(GameSettingMng.bExit04NewIconFlg && !GameSettingMng.bExitShop04NewIconFlg) {
			PlayerPrefs.SetInt("ExitShop04NewIcon", 1);
			GameSettingMng.bExitShop04NewIconFlg = true;
		}
		if(GameSettingMng.bExit03NewIconFlg && !GameSettingMng.bExitShop03NewIconFlg) {
			PlayerPrefs.SetInt("ExitShop03NewIcon", 1);
			GameSettingMng.bExitShop03NewIconFlg = true;
		}
		if(GameSettingMng.bExit02NewIconFlg && !GameSettingMng.bExitShop02NewIconFlg) {
			PlayerPrefs.SetInt("ExitShop02NewIcon", 1);
			GameSettingMng.bExitShop02NewIconFlg = true;
		}
		if(GameSettingMng.bExit01NewIconFlg && !GameSettingMng.bExitShop01NewIconFlg) {
			PlayerPrefs.SetInt("ExitShop01NewIcon", 1);
			GameSettingMng.bExitShop01NewIconFlg = true;
		}
	}
	
	/// <summary>
	/// Clears a product's new-item flag once its key ItemProductHaveUnLockScreenNN_2 is 1, writing
	/// the matching Shop key; PlayerPrefs.GetInt returns 0 for a missing key, so products never
	/// unlocked keep their flag.
	/// </summary>
	private void changeProductIconFlg() {
		
		// Productのアイテム解放後の一回のみマークが消えるようにする
		if(GameSettingMng.bProduct01NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen01_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop01_2", 1);
			GameSettingMng.bProduct01NewIconFlg = false;
		}else if(GameSettingMng.bProduct01NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen01_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop01_3", 1);
			GameSettingMng.bProduct01NewIconFlg = false;
		}
		
		if(GameSettingMng.bProduct02NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen02_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop02_2", 1);
			GameSettingMng.bProduct02NewIconFlg = false;
		}else if(GameSettingMng.bProduct02NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen02_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop02_3", 1);
			GameSettingMng.bProduct02NewIconFlg = false;
		}
		
		if(GameSettingMng.bProduct03NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen03_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop03_2", 1);
			GameSettingMng.bProduct03NewIconFlg = false;
		}else if(GameSettingMng.bProduct03NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen03_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop03_3", 1);
			GameSettingMng.bProduct03NewIconFlg = false;
		}
		
		if(GameSettingMng.bProduct04NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen04_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop04_2", 1);
			GameSettingMng.bProduct04NewIconFlg = false;
		}else if(GameSettingMng.bProduct04NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen04_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop04_3", 1);
			GameSettingMng.bProduct04NewIconFlg = false;
		}
		
		if(GameSettingMng.bProduct05NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen05_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop05_2", 1);
			GameSettingMng.bProduct05NewIconFlg = false;
		}else if(GameSettingMng.bProduct05NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen05_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop05_3", 1);
			GameSettingMng.bProduct05NewIconFlg = false;
		}
		
		if(GameSettingMng.bProduct06NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen06_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop06_2", 1);
			GameSettingMng.bProduct06NewIconFlg = false;
		}else if(GameSettingMng.bProduct06NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen06_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop06_3", 1);
			GameSettingMng.bProduct06NewIconFlg = false;
		}
		
		if(GameSettingMng.bProduct07NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen07_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop07_2", 1);
			GameSettingMng.bProduct07NewIconFlg = false;
		}else if(GameSettingMng.bProduct07NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen07_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop07_3", 1);
			GameSettingMng.bProduct07NewIconFlg = false;
		}
		
		if(GameSettingMng.bProduct08NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen08_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop08_2", 1);
			GameSettingMng.bProduct08NewIconFlg = false;
		}else if(GameSettingMng.bProduct08NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen08_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop08_3", 1);
			GameSettingMng.bProduct08NewIconFlg = false;
		}
		
		if(GameSettingMng.bProduct09NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen09_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop09_2", 1);
			GameSettingMng.bProduct09NewIconFlg = false;
		}else if(GameSettingMng.bProduct09NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen09_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop09_3", 1);
			GameSettingMng.bProduct09NewIconFlg = false;
		}
		
		if(GameSettingMng.bProduct10NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen10_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop10_2", 1);
			GameSettingMng.bProduct10NewIconFlg = false;
		}else if(GameSettingMng.bProduct10NewIconFlg &&  PlayerPrefs.GetInt("ItemProductHaveUnLockScreen10_2") == 1) {
			PlayerPrefs.SetInt("ItemProductHaveUnLockScreenShop10_3", 1);
			GameSettingMng.bProduct10NewIconFlg = false;
		}
	}
	
}
