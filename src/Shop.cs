/*
 * Drives a shop screen in a Unity scene by reading purchase and unlock states saved in PlayerPrefs
 * and setting each shop button from them. Each button's collider is switched on or off, its sprite
 * is swapped, and its Lock and Done child objects are shown or hidden. Awake clears every button
 * through initClear and caches scene objects. Start then runs weCanSocial, which manages the boost
 * button and re-schedules itself once a second with Invoke while a countdown or boost is running,
 * and setBtnObj, which sets the defence-monster, exit-item and strength-item buttons from their
 * saved states. Saved values are read as 2 for done, 1 for available, and 0 or a missing key for
 * locked. Item pick-up popups go through popupItem and a delayed coroutine, with the rendaFlg
 * field blocking repeat calls until the popup has been built.
 */
using UnityEngine;
using System.Collections;
using MyLibrary;
using System;

/// <summary>
/// Component for the shop screen object. Every public array field must be filled in the Inspector
/// before Awake, because initClear walks each of them and dereferences every element.
/// </summary>
public class Shop : MonoBehaviour
{
	/// <summary>
	/// Parent object for the popups created by waitForPopUpItem and popupSocial. It is found by
	/// name in Awake.
	/// </summary>
	private GameObject goUI;
	/// <summary>
	/// Defence-monster buttons. setBtnDefMonster reads them at the indices named by
	/// Parameters.iZERO through iFOUR, and initClear resets every element.
	/// </summary>
	public GameObject[] goMonsDfeatItemBox;
	/// <summary>
	/// Exit-item buttons. setBtnExitItem uses elements 0 to 4 with keys ItemExit01 to ItemExit05,
	/// while initClear resets however many elements are assigned.
	/// </summary>
	public GameObject[] goExits;
	/// <summary>
	/// Each goStrengthProductNN array holds the three buttons of strength group NN, matched to keys
	/// ItemStrengthProductNN_01 to _03. setBtnItemStrengthProduct uses elements 0 to 2 of each
	/// array.
	/// </summary>
	public GameObject[] goStrengthProduct01;
	public GameObject[] goStrengthProduct02;
	public GameObject[] goStrengthProduct03;
	public GameObject[] goStrengthProduct04;
	public GameObject[] goStrengthProduct05;
	public GameObject[] goStrengthProduct06;
	public GameObject[] goStrengthProduct07;
	public GameObject[] goStrengthProduct08;
	public GameObject[] goStrengthProduct09;
	/// <summary>
	/// Group 10 is the last group handled. initClear and setBtnItemStrengthProduct both list the
	/// ten arrays one by one, so a new group has to be added in both places.
	/// </summary>
	public GameObject[] goStrengthProduct10;
	/// <summary>
	/// This label and goMonsDFMaxLabel both call dispMonsDfLabel on their Label component once in
	/// Awake. What they show is decided inside that component.
	/// </summary>
	public GameObject goMonsDfLabel;
	public GameObject goMonsDFMaxLabel;
	/// <summary>
	/// Boost button. weCanSocial switches its BoxCollider and sprite, and its direct child
	/// nextBoostTimeLable carries the countdown label.
	/// </summary>
	public GameObject goSocialBtn;

	//ソーシャルに関して
	private GameObject goNextTimeLabel;
	/// <summary>
	/// UILabel of goNextTimeLabel, cached in Awake so that the once-a-second updates in weCanSocial
	/// and displayBonusTime need no lookup.
	/// </summary>
	private UILabel uilNextTimeLabel;

    /// <summary>
    /// GamePlayMng taken from the UI Root object in Awake.
    /// </summary>
    private GamePlayMng gpMng;

    /// <summary>
    /// Set to true by a popupItem call and cleared once its coroutine has built the popup. While it
    /// is true, further popupItem calls return without doing anything.
    /// </summary>
    private bool rendaFlg;

    /// <summary>
    /// Scratch reference that initClear points at each button array in turn before passing it to
    /// initClr. After initClear finishes it still refers to goMonsDfeatItemBox.
    /// </summary>
    private GameObject[] goArrInitTmp;

	#region awake Start プロセス
	/// <summary>
	/// Runs before Start, so the reset done by initClear and the ItemExit01 default are both in
	/// place before setBtnObj reads them.
	/// </summary>
	void Awake()
	{
		// GameObject.Find returns only active objects. If UI is not found, goUI stays null and the
		// popups have nothing to be parented to later.
		goUI 		= GameObject.Find("UI");
        // UI Root must be active and carry a GamePlayMng component. Otherwise GetComponent is
        // called on null and Awake throws, so nothing after this line runs.
        gpMng       = GameObject.Find("UI Root").GetComponent<GamePlayMng>();

        // Clears every button before any state is applied, because the set methods touch Lock and
        // Done only in some branches and rely on both starting hidden.
        initClear();
        
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the first exit item is
        // set to 1 (available). Only a stored 2 (done) is kept; any other value is overwritten
        // with 1.
        if (PlayerPrefs.GetInt("ItemExit01") != 2)
        {
            PlayerPrefs.SetInt("ItemExit01", 1);
        }

        //防御力
        goMonsDfLabel.GetComponent<Label>().dispMonsDfLabel();
		goMonsDFMaxLabel.GetComponent<Label>().dispMonsDfLabel();

		//ソーシャル系
		goNextTimeLabel = goSocialBtn.transform.FindChild("nextBoostTimeLable").gameObject;
		uilNextTimeLabel = goNextTimeLabel.GetComponent<UILabel>();
	}

	//非アクティブになるとコルーチンが止まるので、連打防止フラグを戻しておく
	void OnDisable()
	{
		// Without this reset, a popupItem call made after the object is re-enabled would be
		// ignored, because the coroutine that normally clears the flag no longer runs.
		this.rendaFlg = false;
	}

	/// <summary>
	/// weCanSocial starts the boost-button update chain and setBtnObj sets up the item buttons.
	/// Both read state that Awake has already prepared.
	/// </summary>
	void Start()
	{
		// ソーシャル系1
		weCanSocial ();

		//shop画面
		setBtnObj ();
	}
	#endregion

	#region メソッド群
	//20150604 非同期アイテム
	private void popupItem(string[] itemName)
	{
		// Calls made while a popup is still pending are dropped, not queued.
		if (!this.rendaFlg)
		{
			// The flag is set before the 0.4 second wait, so repeat calls are blocked for the
			// whole delay as well as for the popup creation.
			this.rendaFlg = true;
			//20150605 アイテムゲット音
			SoundManager.Instance.PlaySE(0);
			// itemName must hold at least one element. Only the first element is used, and an
			// empty array throws IndexOutOfRangeException here.
			string strItemName = itemName [0];
			// The coroutine is started by name string, so it can also be stopped by name. If it is
			// stopped by name before it ends, rendaFlg stays true; OnDisable clears it.
			StartCoroutine ("waitForPopUpItem", strItemName);
		}
	}

	/// <summary>
	/// Coroutine started only by popupItem, with a single item name. It waits, builds a PopUp
	/// instance under goUI through MyMethod, and passes the name to ItemPopUp.labelChange. It then
	/// clears rendaFlg so that popupItem accepts the next call.
	/// </summary>
	IEnumerator waitForPopUpItem(string itemName)
	{
		//0.4f経過後に処理を開始する
		yield return new WaitForSeconds(0.4f);
		// MyMethod.setInstantiate is given the name PopUp. The returned object must carry an
		// ItemPopUp component; otherwise the labelChange call below throws, the coroutine ends
		// there and rendaFlg stays true.
		GameObject goTmp = MyMethod.setInstantiate("PopUp");
		// The popup is attached to goUI with scale Vector3.one and a zero position. The last
		// argument is passed through to MyMethod.setParrent as it is.
		MyMethod.setParrent(ref goTmp,ref this.goUI,Vector3.one,new Vector3(0f,0f,0f),"Under");
		//ポップアップアイテムの変更処理
		goTmp.GetComponent<ItemPopUp>().labelChange(itemName);

		// The flag is cleared only after the popup exists, so a following item popup cannot start
		// while this one is still being created.
		this.rendaFlg = false;
	}

	//20150605 popupsocialメソッド新規作成
	private void popupSocial()
	{
		// Unlike popupItem, this method has no rendaFlg check and no delay, so each call creates
		// another PopUpSocial instance immediately.
		GameObject goTmp = MyMethod.setInstantiate ("PopUpSocial");
		MyMethod.setParrent(ref goTmp,ref this.goUI,Vector3.one,new Vector3(0f,0f,0f),"Under");
	}

	#region ソーシャル系2
	/// <summary>
	/// Sets the boost button from the saved end time in BonusEndTime and from
	/// GameSettingMng.bBonusFlg. The remaining time is end time minus now plus three minutes, so
	/// the button stays blocked for three minutes past the saved end. For example, an end time 2
	/// minutes ago leaves 1 minute. A remainder under one second counts as finished, because whole
	/// hours, minutes and seconds are all zero. While time remains or a boost runs, this method
	/// calls itself again after one second.
	/// </summary>
	private void weCanSocial()
	{
		//現在時間
		long now = DateTime.Now.Ticks;

		// FromBinary on a plain tick count gives a DateTime with the same ticks and unspecified
		// kind. dtBonusEnd has the same kind, so subtracting the two is a plain tick difference.
		DateTime dtNow = DateTime.FromBinary(now);

		//PPに終了時間があるかチェック
		if(PlayerPrefs.HasKey("BonusEndTime"))
		{
			//STR→Longに変換
			long time = Convert.ToInt64(PlayerPrefs.GetString("BonusEndTime")) * TimeSpan.TicksPerSecond;
			// The saved string is a count of whole seconds. Multiplying by TicksPerSecond
			// (10,000,000) puts it on the tick scale of DateTime.Now.Ticks, so a stored "5"
			// becomes 50,000,000 ticks. A string that is not a whole number makes Convert.ToInt64
			// throw before this line runs.
			DateTime dtBonusEnd = DateTime.FromBinary(time);

			//３分を足す
			TimeSpan addMin = TimeSpan.FromMinutes(3d);
			/****************************ここは残り時間//ここは終了時刻***/
			TimeSpan remainTime = dtBonusEnd - dtNow + addMin;

			//終了時刻が現在時刻以降なので
			//ソーシャルボタン押下前
			if(remainTime.Seconds > 0 || (int)remainTime.TotalHours > 0 || remainTime.Minutes > 0)
			{
				//ＢＯＯＳＴ中であれば
				if(GameSettingMng.bBonusFlg)
				{
					//ボタン非活性
					goSocialBtn.GetComponent<BoxCollider>().enabled = false;
					//押下可能スプライトに変える
					goSocialBtn.GetComponent<UISprite>().spriteName = "Button_Boost_ON";
					//時間ラベルを活性
					goNextTimeLabel.SetActive(true);
					// While a boost runs, the label shows the remaining values kept by
					// GameSettingMng, not remainTime.
					displayBonusTime();
					// Invoke by name re-arms this method for exactly one more call. Start is the
					// only direct caller, so a single once-a-second chain runs while this state
					// lasts.
					Invoke("weCanSocial",1.0f);
				}else{
					//ボタン非活性
					goSocialBtn.GetComponent<BoxCollider>().enabled = false;
					//押下可能スプライトに変える
					goSocialBtn.GetComponent<UISprite>().spriteName = "Button_Boost_OFF";
					//時間ラベルを活性
					goNextTimeLabel.SetActive(true);
					//ラベル表示
					uilNextTimeLabel.text = "あと" + (int)remainTime.TotalHours + "時間" + remainTime.Minutes + "分" + remainTime.Seconds + "秒";
					// The countdown label set just above combines (int)TotalHours with the minute
					// and second components. A remainTime of 1 hour 5 minutes 30 seconds reads
					// あと1時間5分30秒. The button stays disabled, and this repeats every second until
					// the time runs out.
					Invoke("weCanSocial",1.0f);
				}
			//ブースト終了時
			}else{
				//ＢＯＯＳＴ中であれば
				if(GameSettingMng.bBonusFlg)
				{
					//ボタン非活性
					goSocialBtn.GetComponent<BoxCollider>().enabled = false;
					//押下可能スプライトに変える
					goSocialBtn.GetComponent<UISprite>().spriteName = "Button_Boost_ON";
					//時間ラベルを活性
					goNextTimeLabel.SetActive(true);
					// The saved end time plus three minutes has passed, but the boost flag is
					// still set, so the button stays blocked and keeps showing the running boost.
					displayBonusTime();
					// Polling continues so that the button is re-enabled on the first tick after
					// bBonusFlg turns false.
					Invoke("weCanSocial",1.0f);
				}else{
					// Both the countdown and the boost are over. The button becomes tappable again
					// and no Invoke is scheduled, so the once-a-second chain ends here.
					goSocialBtn.GetComponent<BoxCollider>().enabled = true;
					goSocialBtn.GetComponent<UISprite>().spriteName = "Button_Boost";
					goNextTimeLabel.SetActive(false);
				}
			}
		}else{
			// With no saved end time, the button starts in its idle, tappable state and nothing is
			// re-scheduled.
			goSocialBtn.GetComponent<BoxCollider>().enabled = true;
			goSocialBtn.GetComponent<UISprite>().spriteName = "Button_Boost";
			goNextTimeLabel.SetActive(false);
		}
	}

	//ブースト残り時間表示処理
	private void displayBonusTime()
	{
		// The label uses the remaining values kept in GameSettingMng. When iBonusRemainMinutes is
		// 0 or less, only iBonusRemainSeconds is shown.
		if(GameSettingMng.iBonusRemainMinutes > 0){
			// For example, 2 minutes and 5 seconds left gives 残り2分5秒.
			uilNextTimeLabel.text = "残り" + GameSettingMng.iBonusRemainMinutes.ToString() + "分" + GameSettingMng.iBonusRemainSeconds + "秒";
		}else{
			// For example, 0 minutes and 40 seconds left gives 残り40秒.
			uilNextTimeLabel.text = "残り" + GameSettingMng.iBonusRemainSeconds + "秒";
		}
	}
	#endregion

	//ショップの各ボタン表示
	public void setBtnObj()
	{
		//防御型
		setBtnDefMonster();
		//脱出アイテム
		setBtnExitItem();
		//強化アイテム
		setBtnItemStrengthProduct();
	}
		
	//防御型モンスターアイコン
	private void setBtnDefMonster()
	{
		// Sets up the five defence-monster buttons by passing each button, its save key and its
		// sprite name to setShopDisplay. The loop with a switch runs each case once, for i = 1 to
		// 5 in order, so it works the same as five calls in a row.
		string strSpriteName;
		for (int i = 1; i <= 5; i++)
		{
			switch (i) {
			// Box 01, with key MonsDfeatItemBox01, is the one that setShopDisplay opens even when
			// nothing is saved.
			case 1:			// item_Attack01
				strSpriteName = "item_Attack01";
				// The array index comes from Parameters.iZERO, so which element is used depends on
				// that constant, not on i.
				setShopDisplay(goMonsDfeatItemBox[Parameters.iZERO],"MonsDfeatItemBox01",strSpriteName);
				break;
			case 2:			// item_Attack02
				strSpriteName = "item_Attack02";
				setShopDisplay(goMonsDfeatItemBox[Parameters.iONE],"MonsDfeatItemBox02",strSpriteName);
				break;
			case 3:			// item_Attack03
				strSpriteName = "item_Attack03";
				setShopDisplay(goMonsDfeatItemBox[Parameters.iTWO],"MonsDfeatItemBox03",strSpriteName);
				break;
			case 4:			// item_Attack04
				strSpriteName = "item_Attack04";
				setShopDisplay(goMonsDfeatItemBox[Parameters.iTHREE],"MonsDfeatItemBox04",strSpriteName);
				break;
			case 5:			// item_Attack05
				strSpriteName = "item_Attack05";
				// The last box reads index Parameters.iFOUR, so goMonsDfeatItemBox must have an
				// element at that index or this line throws.
				setShopDisplay(goMonsDfeatItemBox[Parameters.iFOUR],"MonsDfeatItemBox05",strSpriteName);
				break;
			}
		}
		
	}
	
	//脱出道具の選択
	private void setBtnExitItem()
	{
		// Sets the five exit-item buttons from keys ItemExit01 to ItemExit05. State 2 shows the
		// item sprite with Done. State 1 shows the item sprite and shows Lock while
		// GameSettingMng.uTapNoHis is below the button's uOpenTapExit threshold. Any other value
		// gives the item_Lock1 sprite with the collider off. In states 1 and 2 the collider is
		// enabled, so Lock and Done change only how the button looks.
		for (int i = 1; i <= 5; i++)
		{
			switch (i) {
			case 1:
				// ItemExit01 is at least 1 here, because Awake raises it from any value other than
				// 2.
				int ex01 = PlayerPrefs.GetInt("ItemExit01");
				// Lock and Done must be direct children of each exit button. A missing child makes
				// .gameObject throw.
				GameObject _lock01 = goExits[0].transform.FindChild("Lock").gameObject;
				GameObject done01 = goExits[0].transform.FindChild("Done").gameObject;
				if(ex01 == 2){
					goExits[0].GetComponent<UISprite>().spriteName="item_exit01";
					goExits[0].GetComponent<BoxCollider>().enabled=true;
					_lock01.gameObject.SetActive(false);
					done01.gameObject.SetActive(true);
				}else if(ex01 == 1){
					goExits[0].GetComponent<BoxCollider>().enabled = true;
					goExits[0].GetComponent<UISprite>().spriteName="item_exit01";
					// For example, uTapNoHis 40 against uOpenTapExit01 50 gives 40 < 50, so Lock
					// shows. At 50 or more, both badges are hidden. The collider is enabled in
					// either case.
					if(GameSettingMng.uTapNoHis < GameSettingMng.uOpenTapExit01)
					{
						_lock01.gameObject.SetActive(true);
						done01.gameObject.SetActive(false);
					}else{
						_lock01.gameObject.SetActive(false);
						done01.gameObject.SetActive(false);
					}
				}else{
                    // In the locked state, Lock and Done are left as they were, which after
                    // initClear means hidden.
                    goExits[0].GetComponent<BoxCollider>().enabled = false;
					goExits[0].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 2:
				// Cases 2 to 5 repeat case 1 with element i - 1, key ItemExit0i, sprite
				// item_exit0i and threshold uOpenTapExit0i.
				int ex02 = PlayerPrefs.GetInt("ItemExit02");
				GameObject _lock02 = goExits[1].transform.FindChild("Lock").gameObject;
				GameObject done02 = goExits[1].transform.FindChild("Done").gameObject;
				if(ex02 == 2){
					goExits[1].GetComponent<UISprite>().spriteName="item_exit02";
					goExits[1].GetComponent<BoxCollider>().enabled=true;
					_lock02.gameObject.SetActive(false);
					done02.gameObject.SetActive(true);
				}else if(ex02 == 1){
					goExits[1].GetComponent<BoxCollider>().enabled = true;
					goExits[1].GetComponent<UISprite>().spriteName="item_exit02";
					if(GameSettingMng.uTapNoHis < GameSettingMng.uOpenTapExit02)
					{
						_lock02.gameObject.SetActive(true);
						done02.gameObject.SetActive(false);
					}else{
						_lock02.gameObject.SetActive(false);
						done02.gameObject.SetActive(false);
					}
				}else{
                    goExits[1].GetComponent<BoxCollider>().enabled = false;
					goExits[1].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 3:
				int ex03 = PlayerPrefs.GetInt("ItemExit03");
				GameObject _lock03 = goExits[2].transform.FindChild("Lock").gameObject;
				GameObject done03 = goExits[2].transform.FindChild("Done").gameObject;
				if(ex03 == 2){
					goExits[2].GetComponent<UISprite>().spriteName="item_exit03";
					goExits[2].GetComponent<BoxCollider>().enabled=true;
					_lock03.gameObject.SetActive(false);
					done03.gameObject.SetActive(true);
				}else if(ex03 == 1){
					goExits[2].GetComponent<BoxCollider>().enabled = true;
					goExits[2].GetComponent<UISprite>().spriteName="item_exit03";
					// Exit 3 compares against uOpenTapExit03 in the same way.
					if(GameSettingMng.uTapNoHis < GameSettingMng.uOpenTapExit03)
					{
						_lock03.gameObject.SetActive(true);
						done03.gameObject.SetActive(false);
					}else{
						_lock03.gameObject.SetActive(false);
						done03.gameObject.SetActive(false);
					}
				}else{
                    goExits[2].GetComponent<BoxCollider>().enabled = false;
					goExits[2].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 4:
				int ex04 = PlayerPrefs.GetInt("ItemExit04");
				GameObject _lock04 = goExits[3].transform.FindChild("Lock").gameObject;
				GameObject done04 = goExits[3].transform.FindChild("Done").gameObject;
				if(ex04 == 2){
					goExits[3].GetComponent<UISprite>().spriteName="item_exit04";
					goExits[3].GetComponent<BoxCollider>().enabled=true;
					_lock04.gameObject.SetActive(false);
					done04.gameObject.SetActive(true);
				}else if(ex04 == 1){
					goExits[3].GetComponent<BoxCollider>().enabled = true;
					goExits[3].GetComponent<UISprite>().spriteName="item_exit04";
					if(GameSettingMng.uTapNoHis < GameSettingMng.uOpenTapExit04)
					{
						_lock04.gameObject.SetActive(true);
						done04.gameObject.SetActive(false);
					}else{
						_lock04.gameObject.SetActive(false);
						done04.gameObject.SetActive(false);
					}
				}else{
                    goExits[3].GetComponent<BoxCollider>().enabled = false;
					goExits[3].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 5:
				int ex05 = PlayerPrefs.GetInt("ItemExit05");
				GameObject _lock05 = goExits[4].transform.FindChild("Lock").gameObject;
				GameObject done05 = goExits[4].transform.FindChild("Done").gameObject;
				if(ex05 == 2){
					goExits[4].GetComponent<UISprite>().spriteName="item_exit05";
					goExits[4].GetComponent<BoxCollider>().enabled=true;
					_lock05.gameObject.SetActive(false);
					done05.gameObject.SetActive(true);
				}else if(ex05 == 1){
					goExits[4].GetComponent<BoxCollider>().enabled = true;
					goExits[4].GetComponent<UISprite>().spriteName="item_exit05";
					// Exit 5 compares against uOpenTapExit05. An equal value counts as reached,
					// since only a strictly smaller uTapNoHis shows Lock.
					if(GameSettingMng.uTapNoHis < GameSettingMng.uOpenTapExit05)
					{
						_lock05.gameObject.SetActive(true);
						done05.gameObject.SetActive(false);
					}else{
						_lock05.gameObject.SetActive(false);
						done05.gameObject.SetActive(false);
					}
				}else{
                    goExits[4].GetComponent<BoxCollider>().enabled = false;
					goExits[4].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			}
		}
	}
	
	//強化アイテムボタン情報登録
	private void setBtnItemStrengthProduct()
	{
		// Sets the thirty strength-item buttons, ten groups of three. Case i maps to group (i - 1)
		// / 3 + 1 and slot (i - 1) % 3 + 1, using integer division. For example, i = 14 gives
		// group 5, slot 2, key ItemStrengthProduct05_02 and element goStrengthProduct05[1]. State
		// 2 enables the button with Done, state 1 enables it, and any other value disables it with
		// the item_Lock1 sprite.
		for(int i = 1; i <= 30; i++){
			switch(i){
			case 1:
				// Slot 1 of each group has no unlock threshold. In state 1 both badges are hidden
				// and no sprite is assigned.
				int its01_01		= PlayerPrefs.GetInt("ItemStrengthProduct01_01");
				// The children are found through the Parameters index constants, while the
				// collider and sprite below use literal indices. Both have to address the same
				// element.
				GameObject _lock01_1 = goStrengthProduct01[Parameters.iZERO].transform.FindChild("Lock").gameObject;
				GameObject done01_1 = goStrengthProduct01[Parameters.iZERO].transform.FindChild("Done").gameObject;
				// State 2 does not assign a sprite, so the button keeps whatever sprite it already
				// has.
				if(its01_01 == 2){
					goStrengthProduct01[0].GetComponent<BoxCollider>().enabled = true;
					_lock01_1.gameObject.SetActive(false);
					done01_1.gameObject.SetActive(true);
				}else if(its01_01 == 1){
					goStrengthProduct01[0].GetComponent<BoxCollider>().enabled = true;
					_lock01_1.gameObject.SetActive(false);
					done01_1.gameObject.SetActive(false);
				}else{
                    // In the locked state only the collider and sprite change; Lock and Done stay
                    // as initClear left them.
                    goStrengthProduct01[0].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct01[0].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 2:
				int its01_02		= PlayerPrefs.GetInt("ItemStrengthProduct01_02");
				GameObject _lock01_2 = goStrengthProduct01[Parameters.iONE].transform.FindChild("Lock").gameObject;
				GameObject done01_2 = goStrengthProduct01[Parameters.iONE].transform.FindChild("Done").gameObject;
				if(its01_02 == 2){
					goStrengthProduct01[1].GetComponent<BoxCollider>().enabled = true;
					_lock01_2.gameObject.SetActive(false);
					done01_2.gameObject.SetActive(true);
				}else if(its01_02 == 1){
					goStrengthProduct01[1].GetComponent<BoxCollider>().enabled = true;
					// Slots 2 and 3 set their own sprite name in state 1, before the threshold
					// check.
					goStrengthProduct01[1].GetComponent<UISprite>().spriteName = "item01_2";
					// For example, with dItemProductHave01 at 3 and dItemProductHaveUnLock01_2 at
					// 5, 3 < 5, so Lock shows. Once the count reaches 5, both badges are hidden.
					// The collider is enabled in both cases.
					if(GameSettingMng.dItemProductHave01 < GameSettingMng.dItemProductHaveUnLock01_2)
					{
						_lock01_2.gameObject.SetActive(true);
						done01_2.gameObject.SetActive(false);
					}else{
						_lock01_2.gameObject.SetActive(false);
						done01_2.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct01[1].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct01[1].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 3:
				// Slot 3 checks the same group count, dItemProductHave01, against its own
				// threshold, dItemProductHaveUnLock01_3.
				int its01_03		= PlayerPrefs.GetInt("ItemStrengthProduct01_03");
				GameObject _lock01_3 = goStrengthProduct01[Parameters.iTWO].transform.FindChild("Lock").gameObject;
				GameObject done01_3 = goStrengthProduct01[Parameters.iTWO].transform.FindChild("Done").gameObject;
				if(its01_03 == 2){
					goStrengthProduct01[2].GetComponent<BoxCollider>().enabled = true;
					_lock01_3.gameObject.SetActive(false);
					done01_3.gameObject.SetActive(true);
				}else if(its01_03 == 1){
					goStrengthProduct01[2].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct01[2].GetComponent<UISprite>().spriteName = "item01_3";
					if(GameSettingMng.dItemProductHave01 < GameSettingMng.dItemProductHaveUnLock01_3)
					{
						_lock01_3.gameObject.SetActive(true);
						done01_3.gameObject.SetActive(false);
					}else{
						_lock01_3.gameObject.SetActive(false);
						done01_3.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct01[2].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct01[2].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 4:
				// Case 4 starts group 02: (4 - 1) / 3 + 1 = 2, and slot (4 - 1) % 3 + 1 = 1.
				int its02_01		= PlayerPrefs.GetInt("ItemStrengthProduct02_01");
				GameObject _lock02_1 = goStrengthProduct02[Parameters.iZERO].transform.FindChild("Lock").gameObject;
				GameObject done02_1 = goStrengthProduct02[Parameters.iZERO].transform.FindChild("Done").gameObject;
				if(its02_01 == 2){
					goStrengthProduct02[0].GetComponent<BoxCollider>().enabled = true;
					_lock02_1.gameObject.SetActive(false);
					done02_1.gameObject.SetActive(true);
				}else if(its02_01 == 1){
					goStrengthProduct02[0].GetComponent<BoxCollider>().enabled = true;
					_lock02_1.gameObject.SetActive(false);
					done02_1.gameObject.SetActive(false);
				}else{
                    goStrengthProduct02[0].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct02[0].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 5:
				int its02_02		= PlayerPrefs.GetInt("ItemStrengthProduct02_02");
				GameObject _lock02_2 = goStrengthProduct02[Parameters.iONE].transform.FindChild("Lock").gameObject;
				GameObject done02_2 = goStrengthProduct02[Parameters.iONE].transform.FindChild("Done").gameObject;
				if(its02_02 == 2){
					goStrengthProduct02[1].GetComponent<BoxCollider>().enabled = true;
					_lock02_2.gameObject.SetActive(false);
					done02_2.gameObject.SetActive(true);
				}else if(its02_02 == 1){
					goStrengthProduct02[1].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct02[1].GetComponent<UISprite>().spriteName = "item02_2";
					if(GameSettingMng.dItemProductHave02 < GameSettingMng.dItemProductHaveUnLock02_2)
					{
						_lock02_2.gameObject.SetActive(true);
						done02_2.gameObject.SetActive(false);
					}else{
						_lock02_2.gameObject.SetActive(false);
						done02_2.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct02[1].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct02[1].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 6:
				int its02_03		= PlayerPrefs.GetInt("ItemStrengthProduct02_03");
				GameObject _lock02_3 = goStrengthProduct02[Parameters.iTWO].transform.FindChild("Lock").gameObject;
				GameObject done02_3 = goStrengthProduct02[Parameters.iTWO].transform.FindChild("Done").gameObject;
				if(its02_03 == 2){
					goStrengthProduct02[2].GetComponent<BoxCollider>().enabled = true;
					_lock02_3.gameObject.SetActive(false);
					done02_3.gameObject.SetActive(true);
				}else if(its02_03 == 1){
					goStrengthProduct02[2].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct02[2].GetComponent<UISprite>().spriteName = "item02_3";
					if(GameSettingMng.dItemProductHave02 < GameSettingMng.dItemProductHaveUnLock02_3)
					{
						_lock02_3.gameObject.SetActive(true);
						done02_3.gameObject.SetActive(false);
					}else{
						_lock02_3.gameObject.SetActive(false);
						done02_3.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct02[2].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct02[2].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 7:
				// Case 7 starts group 03. Every third case begins a new array.
				int its03_01		= PlayerPrefs.GetInt("ItemStrengthProduct03_01");
				GameObject _lock03_1 = goStrengthProduct03[Parameters.iZERO].transform.FindChild("Lock").gameObject;
				GameObject done03_1 = goStrengthProduct03[Parameters.iZERO].transform.FindChild("Done").gameObject;
				if(its03_01 == 2){
					goStrengthProduct03[0].GetComponent<BoxCollider>().enabled = true;
					_lock03_1.gameObject.SetActive(false);
					done03_1.gameObject.SetActive(true);
				}else if(its03_01 == 1){
					goStrengthProduct03[0].GetComponent<BoxCollider>().enabled = true;
					_lock03_1.gameObject.SetActive(false);
					done03_1.gameObject.SetActive(false);
				}else{
                    goStrengthProduct03[0].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct03[0].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 8:
				int its03_02		= PlayerPrefs.GetInt("ItemStrengthProduct03_02");
				GameObject _lock03_2 = goStrengthProduct03[Parameters.iONE].transform.FindChild("Lock").gameObject;
				GameObject done03_2 = goStrengthProduct03[Parameters.iONE].transform.FindChild("Done").gameObject;
				if(its03_02 == 2){
					goStrengthProduct03[1].GetComponent<BoxCollider>().enabled = true;
					_lock03_2.gameObject.SetActive(false);
					done03_2.gameObject.SetActive(true);
				}else if(its03_02 == 1){
					goStrengthProduct03[1].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct03[1].GetComponent<UISprite>().spriteName = "item03_2";
					if(GameSettingMng.dItemProductHave03 < GameSettingMng.dItemProductHaveUnLock03_2)
					{
						_lock03_2.gameObject.SetActive(true);
						done03_2.gameObject.SetActive(false);
					}else{
						_lock03_2.gameObject.SetActive(false);
						done03_2.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct03[1].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct03[1].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 9:
				int its03_03		= PlayerPrefs.GetInt("ItemStrengthProduct03_03");
				GameObject _lock03_3 = goStrengthProduct03[Parameters.iTWO].transform.FindChild("Lock").gameObject;
				GameObject done03_3 = goStrengthProduct03[Parameters.iTWO].transform.FindChild("Done").gameObject;
				if(its03_03 == 2){
					goStrengthProduct03[2].GetComponent<BoxCollider>().enabled = true;
					_lock03_3.gameObject.SetActive(false);
					done03_3.gameObject.SetActive(true);
				}else if(its03_03 == 1){
					goStrengthProduct03[2].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct03[2].GetComponent<UISprite>().spriteName = "item03_3";
					if(GameSettingMng.dItemProductHave03 < GameSettingMng.dItemProductHaveUnLock03_3)
					{
						_lock03_3.gameObject.SetActive(true);
						done03_3.gameObject.SetActive(false);
					}else{
						_lock03_3.gameObject.SetActive(false);
						done03_3.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct03[2].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct03[2].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 10:
				// Case 10 starts group 04, with element 0 and key ItemStrengthProduct04_01.
				int its04_01		= PlayerPrefs.GetInt("ItemStrengthProduct04_01");
				GameObject _lock04_1 = goStrengthProduct04[Parameters.iZERO].transform.FindChild("Lock").gameObject;
				GameObject done04_1 = goStrengthProduct04[Parameters.iZERO].transform.FindChild("Done").gameObject;
				if(its04_01 == 2){
					goStrengthProduct04[0].GetComponent<BoxCollider>().enabled = true;
					_lock04_1.gameObject.SetActive(false);
					done04_1.gameObject.SetActive(true);
				}else if(its04_01 == 1){
					goStrengthProduct04[0].GetComponent<BoxCollider>().enabled = true;
					_lock04_1.gameObject.SetActive(false);
					done04_1.gameObject.SetActive(false);
				}else{
                    goStrengthProduct04[0].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct04[0].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 11:
				int its04_02		= PlayerPrefs.GetInt("ItemStrengthProduct04_02");
				GameObject _lock04_2 = goStrengthProduct04[Parameters.iONE].transform.FindChild("Lock").gameObject;
				GameObject done04_2 = goStrengthProduct04[Parameters.iONE].transform.FindChild("Done").gameObject;
				if(its04_02 == 2){
					goStrengthProduct04[1].GetComponent<BoxCollider>().enabled = true;
					_lock04_2.gameObject.SetActive(false);
					done04_2.gameObject.SetActive(true);
				}else if(its04_02 == 1){
					goStrengthProduct04[1].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct04[1].GetComponent<UISprite>().spriteName = "item04_2";
					if(GameSettingMng.dItemProductHave04 < GameSettingMng.dItemProductHaveUnLock04_2)
					{
						_lock04_2.gameObject.SetActive(true);
						done04_2.gameObject.SetActive(false);
					}else{
						_lock04_2.gameObject.SetActive(false);
						done04_2.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct04[1].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct04[1].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 12:
				// Case 12 is group 04, slot 3: element 2, key ItemStrengthProduct04_03 and sprite
				// item04_3.
				int its04_03		= PlayerPrefs.GetInt("ItemStrengthProduct04_03");
				GameObject _lock04_3 = goStrengthProduct04[Parameters.iTWO].transform.FindChild("Lock").gameObject;
				GameObject done04_3 = goStrengthProduct04[Parameters.iTWO].transform.FindChild("Done").gameObject;
				if(its04_03 == 2){
					goStrengthProduct04[2].GetComponent<BoxCollider>().enabled = true;
					_lock04_3.gameObject.SetActive(false);
					done04_3.gameObject.SetActive(true);
				}else if(its04_03 == 1){
					goStrengthProduct04[2].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct04[2].GetComponent<UISprite>().spriteName = "item04_3";
					if(GameSettingMng.dItemProductHave04 < GameSettingMng.dItemProductHaveUnLock04_3)
					{
						_lock04_3.gameObject.SetActive(true);
						done04_3.gameObject.SetActive(false);
					}else{
						_lock04_3.gameObject.SetActive(false);
						done04_3.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct04[2].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct04[2].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 13:
				// Case 13 starts group 05.
				int its05_01		= PlayerPrefs.GetInt("ItemStrengthProduct05_01");
				GameObject _lock05_1 = goStrengthProduct05[Parameters.iZERO].transform.FindChild("Lock").gameObject;
				GameObject done05_1 = goStrengthProduct05[Parameters.iZERO].transform.FindChild("Done").gameObject;
				if(its05_01 == 2){
					goStrengthProduct05[0].GetComponent<BoxCollider>().enabled = true;
					_lock05_1.gameObject.SetActive(false);
					done05_1.gameObject.SetActive(true);
				}else if(its05_01 == 1){
					goStrengthProduct05[0].GetComponent<BoxCollider>().enabled = true;
					_lock05_1.gameObject.SetActive(false);
					done05_1.gameObject.SetActive(false);
				}else{
                    goStrengthProduct05[0].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct05[0].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 14:
				int its05_02		= PlayerPrefs.GetInt("ItemStrengthProduct05_02");
				GameObject _lock05_2 = goStrengthProduct05[Parameters.iONE].transform.FindChild("Lock").gameObject;
				GameObject done05_2 = goStrengthProduct05[Parameters.iONE].transform.FindChild("Done").gameObject;
				if(its05_02 == 2){
					goStrengthProduct05[1].GetComponent<BoxCollider>().enabled = true;
					_lock05_2.gameObject.SetActive(false);
					done05_2.gameObject.SetActive(true);
				}else if(its05_02 == 1){
					goStrengthProduct05[1].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct05[1].GetComponent<UISprite>().spriteName = "item05_2";
					if(GameSettingMng.dItemProductHave05 < GameSettingMng.dItemProductHaveUnLock05_2)
					{
						_lock05_2.gameObject.SetActive(true);
						done05_2.gameObject.SetActive(false);
					}else{
						_lock05_2.gameObject.SetActive(false);
						done05_2.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct05[1].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct05[1].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 15:
				int its05_03		= PlayerPrefs.GetInt("ItemStrengthProduct05_03");
				GameObject _lock05_3 = goStrengthProduct05[Parameters.iTWO].transform.FindChild("Lock").gameObject;
				GameObject done05_3 = goStrengthProduct05[Parameters.iTWO].transform.FindChild("Done").gameObject;
				if(its05_03 == 2){
					goStrengthProduct05[2].GetComponent<BoxCollider>().enabled = true;
					_lock05_3.gameObject.SetActive(false);
					done05_3.gameObject.SetActive(true);
				}else if(its05_03 == 1){
					goStrengthProduct05[2].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct05[2].GetComponent<UISprite>().spriteName = "item05_3";
					if(GameSettingMng.dItemProductHave05 < GameSettingMng.dItemProductHaveUnLock05_3)
					{
						_lock05_3.gameObject.SetActive(true);
						done05_3.gameObject.SetActive(false);
					}else{
						_lock05_3.gameObject.SetActive(false);
						done05_3.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct05[2].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct05[2].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 16:
				// Case 16 gives (16 - 1) / 3 + 1 = 6, so group 06, slot 1.
				int its06_01		= PlayerPrefs.GetInt("ItemStrengthProduct06_01");
				GameObject _lock06_1 = goStrengthProduct06[Parameters.iZERO].transform.FindChild("Lock").gameObject;
				GameObject done06_1 = goStrengthProduct06[Parameters.iZERO].transform.FindChild("Done").gameObject;
				if(its06_01 == 2){
					goStrengthProduct06[0].GetComponent<BoxCollider>().enabled = true;
					_lock06_1.gameObject.SetActive(false);
					done06_1.gameObject.SetActive(true);
				}else if(its06_01 == 1){
					goStrengthProduct06[0].GetComponent<BoxCollider>().enabled = true;
					_lock06_1.gameObject.SetActive(false);
					done06_1.gameObject.SetActive(false);
				}else{
                    goStrengthProduct06[0].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct06[0].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 17:
				int its06_02		= PlayerPrefs.GetInt("ItemStrengthProduct06_02");
				GameObject _lock06_2 = goStrengthProduct06[Parameters.iONE].transform.FindChild("Lock").gameObject;
				GameObject done06_2 = goStrengthProduct06[Parameters.iONE].transform.FindChild("Done").gameObject;
				if(its06_02 == 2){
					goStrengthProduct06[1].GetComponent<BoxCollider>().enabled = true;
					_lock06_2.gameObject.SetActive(false);
					done06_2.gameObject.SetActive(true);
				}else if(its06_02 == 1){
					goStrengthProduct06[1].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct06[1].GetComponent<UISprite>().spriteName = "item06_2";
					if(GameSettingMng.dItemProductHave06 < GameSettingMng.dItemProductHaveUnLock06_2)
					{
						_lock06_2.gameObject.SetActive(true);
						done06_2.gameObject.SetActive(false);
					}else{
						_lock06_2.gameObject.SetActive(false);
						done06_2.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct06[1].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct06[1].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 18:
				int its06_03		= PlayerPrefs.GetInt("ItemStrengthProduct06_03");
				GameObject _lock06_3 = goStrengthProduct06[Parameters.iTWO].transform.FindChild("Lock").gameObject;
				GameObject done06_3 = goStrengthProduct06[Parameters.iTWO].transform.FindChild("Done").gameObject;
				if(its06_03 == 2){
					goStrengthProduct06[2].GetComponent<BoxCollider>().enabled = true;
					_lock06_3.gameObject.SetActive(false);
					done06_3.gameObject.SetActive(true);
				}else if(its06_03 == 1){
					goStrengthProduct06[2].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct06[2].GetComponent<UISprite>().spriteName = "item06_3";
					if(GameSettingMng.dItemProductHave06 < GameSettingMng.dItemProductHaveUnLock06_3)
					{
						_lock06_3.gameObject.SetActive(true);
						done06_3.gameObject.SetActive(false);
					}else{
						_lock06_3.gameObject.SetActive(false);
						done06_3.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct06[2].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct06[2].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 19:
				// Case 19 starts group 07.
				int its07_01		= PlayerPrefs.GetInt("ItemStrengthProduct07_01");
				GameObject _lock07_1 = goStrengthProduct07[Parameters.iZERO].transform.FindChild("Lock").gameObject;
				GameObject done07_1 = goStrengthProduct07[Parameters.iZERO].transform.FindChild("Done").gameObject;
				if(its07_01 == 2){
					goStrengthProduct07[0].GetComponent<BoxCollider>().enabled = true;
					_lock07_1.gameObject.SetActive(false);
					done07_1.gameObject.SetActive(true);
				}else if(its07_01 == 1){
					goStrengthProduct07[0].GetComponent<BoxCollider>().enabled = true;
					_lock07_1.gameObject.SetActive(false);
					done07_1.gameObject.SetActive(false);
				}else{
                    goStrengthProduct07[0].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct07[0].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 20:
				int its07_02		= PlayerPrefs.GetInt("ItemStrengthProduct07_02");
				GameObject _lock07_2 = goStrengthProduct07[Parameters.iONE].transform.FindChild("Lock").gameObject;
				GameObject done07_2 = goStrengthProduct07[Parameters.iONE].transform.FindChild("Done").gameObject;
				if(its07_02 == 2){
					goStrengthProduct07[1].GetComponent<BoxCollider>().enabled = true;
					_lock07_2.gameObject.SetActive(false);
					done07_2.gameObject.SetActive(true);
				}else if(its07_02 == 1){
					goStrengthProduct07[1].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct07[1].GetComponent<UISprite>().spriteName = "item07_2";
					if(GameSettingMng.dItemProductHave07 < GameSettingMng.dItemProductHaveUnLock07_2)
					{
						_lock07_2.gameObject.SetActive(true);
						done07_2.gameObject.SetActive(false);
					}else{
						_lock07_2.gameObject.SetActive(false);
						done07_2.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct07[1].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct07[1].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 21:
				int its07_03		= PlayerPrefs.GetInt("ItemStrengthProduct07_03");
				GameObject _lock07_3 = goStrengthProduct07[Parameters.iTWO].transform.FindChild("Lock").gameObject;
				GameObject done07_3 = goStrengthProduct07[Parameters.iTWO].transform.FindChild("Done").gameObject;
				if(its07_03 == 2){
					goStrengthProduct07[2].GetComponent<BoxCollider>().enabled = true;
					_lock07_3.gameObject.SetActive(false);
					done07_3.gameObject.SetActive(true);
				}else if(its07_03 == 1){
					goStrengthProduct07[2].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct07[2].GetComponent<UISprite>().spriteName = "item07_3";
					if(GameSettingMng.dItemProductHave07 < GameSettingMng.dItemProductHaveUnLock07_3)
					{
						_lock07_3.gameObject.SetActive(true);
						done07_3.gameObject.SetActive(false);
					}else{
						_lock07_3.gameObject.SetActive(false);
						done07_3.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct07[2].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct07[2].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 22:
				// Case 22 starts group 08.
				int its08_01		= PlayerPrefs.GetInt("ItemStrengthProduct08_01");
				GameObject _lock08_1 = goStrengthProduct08[Parameters.iZERO].transform.FindChild("Lock").gameObject;
				GameObject done08_1 = goStrengthProduct08[Parameters.iZERO].transform.FindChild("Done").gameObject;
				if(its08_01 == 2){
					goStrengthProduct08[0].GetComponent<BoxCollider>().enabled = true;
					_lock08_1.gameObject.SetActive(false);
					done08_1.gameObject.SetActive(true);
				}else if(its08_01 == 1){
					goStrengthProduct08[0].GetComponent<BoxCollider>().enabled = true;
					_lock08_1.gameObject.SetActive(false);
					done08_1.gameObject.SetActive(false);
				}else{
                    goStrengthProduct08[0].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct08[0].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 23:
				int its08_02		= PlayerPrefs.GetInt("ItemStrengthProduct08_02");
				GameObject _lock08_2 = goStrengthProduct08[Parameters.iONE].transform.FindChild("Lock").gameObject;
				GameObject done08_2 = goStrengthProduct08[Parameters.iONE].transform.FindChild("Done").gameObject;
				if(its08_02 == 2){
					goStrengthProduct08[1].GetComponent<BoxCollider>().enabled = true;
					_lock08_2.gameObject.SetActive(false);
					done08_2.gameObject.SetActive(true);
				}else if(its08_02 == 1){
					goStrengthProduct08[1].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct08[1].GetComponent<UISprite>().spriteName = "item08_2";
					if(GameSettingMng.dItemProductHave08 < GameSettingMng.dItemProductHaveUnLock08_2)
					{
						_lock08_2.gameObject.SetActive(true);
						done08_2.gameObject.SetActive(false);
					}else{
						_lock08_2.gameObject.SetActive(false);
						done08_2.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct08[1].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct08[1].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 24:
				int its08_03		= PlayerPrefs.GetInt("ItemStrengthProduct08_03");
				GameObject _lock08_3 = goStrengthProduct08[Parameters.iTWO].transform.FindChild("Lock").gameObject;
				GameObject done08_3 = goStrengthProduct08[Parameters.iTWO].transform.FindChild("Done").gameObject;
				if(its08_03 == 2){
					goStrengthProduct08[2].GetComponent<BoxCollider>().enabled = true;
					_lock08_3.gameObject.SetActive(false);
					done08_3.gameObject.SetActive(true);
				}else if(its08_03 == 1){
					goStrengthProduct08[2].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct08[2].GetComponent<UISprite>().spriteName = "item08_3";
					if(GameSettingMng.dItemProductHave08 < GameSettingMng.dItemProductHaveUnLock08_3)
					{
						_lock08_3.gameObject.SetActive(true);
						done08_3.gameObject.SetActive(false);
					}else{
						_lock08_3.gameObject.SetActive(false);
						done08_3.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct08[2].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct08[2].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 25:
				// Case 25 starts group 09.
				int its09_01		= PlayerPrefs.GetInt("ItemStrengthProduct09_01");
				GameObject _lock09_1 = goStrengthProduct09[Parameters.iZERO].transform.FindChild("Lock").gameObject;
				GameObject done09_1 = goStrengthProduct09[Parameters.iZERO].transform.FindChild("Done").gameObject;
				if(its09_01 == 2){
					goStrengthProduct09[0].GetComponent<BoxCollider>().enabled = true;
					_lock09_1.gameObject.SetActive(false);
					done09_1.gameObject.SetActive(true);
				}else if(its09_01 == 1){
					goStrengthProduct09[0].GetComponent<BoxCollider>().enabled = true;
					_lock09_1.gameObject.SetActive(false);
					done09_1.gameObject.SetActive(false);
				}else{
                    goStrengthProduct09[0].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct09[0].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 26:
				int its09_02		= PlayerPrefs.GetInt("ItemStrengthProduct09_02");
				GameObject _lock09_2 = goStrengthProduct09[Parameters.iONE].transform.FindChild("Lock").gameObject;
				GameObject done09_2 = goStrengthProduct09[Parameters.iONE].transform.FindChild("Done").gameObject;
				if(its09_02 == 2){
					goStrengthProduct09[1].GetComponent<BoxCollider>().enabled = true;
					_lock09_2.gameObject.SetActive(false);
					done09_2.gameObject.SetActive(true);
				}else if(its09_02 == 1){
					goStrengthProduct09[1].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct09[1].GetComponent<UISprite>().spriteName = "item09_2";
					if(GameSettingMng.dItemProductHave09 < GameSettingMng.dItemProductHaveUnLock09_2)
					{
						_lock09_2.gameObject.SetActive(true);
						done09_2.gameObject.SetActive(false);
					}else{
						_lock09_2.gameObject.SetActive(false);
						done09_2.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct09[1].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct09[1].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 27:
				int its09_03		= PlayerPrefs.GetInt("ItemStrengthProduct09_03");
				GameObject _lock09_3 = goStrengthProduct09[Parameters.iTWO].transform.FindChild("Lock").gameObject;
				GameObject done09_3 = goStrengthProduct09[Parameters.iTWO].transform.FindChild("Done").gameObject;
				if(its09_03 == 2){
					goStrengthProduct09[2].GetComponent<BoxCollider>().enabled = true;
					_lock09_3.gameObject.SetActive(false);
					done09_3.gameObject.SetActive(true);
				}else if(its09_03 == 1){
					goStrengthProduct09[2].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct09[2].GetComponent<UISprite>().spriteName = "item09_3";
					if(GameSettingMng.dItemProductHave09 < GameSettingMng.dItemProductHaveUnLock09_3)
					{
						_lock09_3.gameObject.SetActive(true);
						done09_3.gameObject.SetActive(false);
					}else{
						_lock09_3.gameObject.SetActive(false);
						done09_3.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct09[2].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct09[2].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 28:
				// Case 28 starts group 10, the last group. The loop bound of 30 equals ten groups
				// of three.
				int its10_01		= PlayerPrefs.GetInt("ItemStrengthProduct10_01");
				GameObject _lock10_1 = goStrengthProduct10[Parameters.iZERO].transform.FindChild("Lock").gameObject;
				GameObject done10_1 = goStrengthProduct10[Parameters.iZERO].transform.FindChild("Done").gameObject;
				if(its10_01 == 2){
					goStrengthProduct10[0].GetComponent<BoxCollider>().enabled = true;
					_lock10_1.gameObject.SetActive(false);
					done10_1.gameObject.SetActive(true);
				}else if(its10_01 == 1){
					goStrengthProduct10[0].GetComponent<BoxCollider>().enabled = true;
					_lock10_1.gameObject.SetActive(false);
					done10_1.gameObject.SetActive(false);
				}else{
                    goStrengthProduct10[0].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct10[0].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 29:
				int its10_02		= PlayerPrefs.GetInt("ItemStrengthProduct10_02");
				GameObject _lock10_2 = goStrengthProduct10[Parameters.iONE].transform.FindChild("Lock").gameObject;
				GameObject done10_2 = goStrengthProduct10[Parameters.iONE].transform.FindChild("Done").gameObject;
				if(its10_02 == 2){
					goStrengthProduct10[1].GetComponent<BoxCollider>().enabled = true;
					_lock10_2.gameObject.SetActive(false);
					done10_2.gameObject.SetActive(true);
				}else if(its10_02 == 1){
					goStrengthProduct10[1].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct10[1].GetComponent<UISprite>().spriteName = "item10_2";
					if(GameSettingMng.dItemProductHave10 < GameSettingMng.dItemProductHaveUnLock10_2)
					{
						_lock10_2.gameObject.SetActive(true);
						done10_2.gameObject.SetActive(false);
					}else{
						_lock10_2.gameObject.SetActive(false);
						done10_2.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct10[1].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct10[1].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			case 30:
				// Case 30 ends the loop with group 10, slot 3, element 2.
				int its10_03		= PlayerPrefs.GetInt("ItemStrengthProduct10_03");
				GameObject _lock10_3 = goStrengthProduct10[Parameters.iTWO].transform.FindChild("Lock").gameObject;
				GameObject done10_3 = goStrengthProduct10[Parameters.iTWO].transform.FindChild("Done").gameObject;
				if(its10_03 == 2){
					goStrengthProduct10[2].GetComponent<BoxCollider>().enabled = true;
					_lock10_3.gameObject.SetActive(false);
					done10_3.gameObject.SetActive(true);
				}else if(its10_03 == 1){
					goStrengthProduct10[2].GetComponent<BoxCollider>().enabled = true;
					goStrengthProduct10[2].GetComponent<UISprite>().spriteName = "item10_3";
					// Uses the same threshold rule as the other slot 3 buttons, here against
					// dItemProductHave10.
					if(GameSettingMng.dItemProductHave10 < GameSettingMng.dItemProductHaveUnLock10_3)
					{
						_lock10_3.gameObject.SetActive(true);
						done10_3.gameObject.SetActive(false);
					}else{
						_lock10_3.gameObject.SetActive(false);
						done10_3.gameObject.SetActive(false);
					}
				}else{
                    goStrengthProduct10[2].GetComponent<BoxCollider>().enabled = false;
					goStrengthProduct10[2].GetComponent<UISprite>().spriteName = "item_Lock1";
				}
				break;
			}
		}
	}
			
	/// <summary>
	/// Applies one saved state to one button. 0 or a missing key locks it, 1 opens it, 2 marks it
	/// done, and any other value leaves it unchanged. MonsDfeatItemBox01 is opened rather than
	/// locked when nothing is saved. Keys of the form ItemStrengthProductNN_02 or _03 get a
	/// threshold comparison in state 1. Every other key in state 1 falls through to the final
	/// branch, which enables the button and hides Lock.
	/// </summary>
	public void setShopDisplay(GameObject goBtnObj,string strPPName,string strSpriteName)
	{
		//初回　くじゃなければロック
		if(PlayerPrefs.GetInt(strPPName) == 0 || !PlayerPrefs.HasKey(strPPName)){
			// Only the collider is enabled here; the sprite and the badges are left unchanged.
			if(strPPName == "MonsDfeatItemBox01"){
				//開放状態
				objChangeBc(goBtnObj,true);
			}else{
				// Other locked buttons get the lock sprite and keep their current collider state,
				// which after initClear is off.
				goBtnObj.GetComponent<UISprite>().spriteName = "item_Lock1";
			}
		}else if(PlayerPrefs.GetInt(strPPName) == 1){
			// Sets the tint to opaque white before the real sprite is applied.
			goBtnObj.GetComponent<UISprite>().color = new Color32(
				255,
				255,
				255,
				255);
			goBtnObj.GetComponent<UISprite>().spriteName = strSpriteName;
		
			//開放可能時のみ
			if(strPPName == "ItemStrengthProduct01_02")
			{
				// The test is <=, so a threshold of 5 with a count of 5 passes.
				if(GameSettingMng.dItemProductHaveUnLock01_2 <= GameSettingMng.dItemProductHave01){
					objChangeBc(goBtnObj,true);
				}else{
					// objChangeBc ignores its flag and always enables the collider, so this branch
					// also leaves the button enabled.
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct01_03")
			{
				if(GameSettingMng.dItemProductHaveUnLock01_3 <= GameSettingMng.dItemProductHave01){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct02_02")
			{
				// Group 02 compares dItemProductHaveUnLock02_2 with dItemProductHave02.
				if(GameSettingMng.dItemProductHaveUnLock02_2 <= GameSettingMng.dItemProductHave02){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct02_03")
			{
				if(GameSettingMng.dItemProductHaveUnLock02_3 <= GameSettingMng.dItemProductHave02){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct03_02")
			{
				if(GameSettingMng.dItemProductHaveUnLock03_2 <= GameSettingMng.dItemProductHave03){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct03_03")
			{
				if(GameSettingMng.dItemProductHaveUnLock03_3 <= GameSettingMng.dItemProductHave03){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct04_02")
			{
				if(GameSettingMng.dItemProductHaveUnLock04_2 <= GameSettingMng.dItemProductHave04){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct04_03")
			{
				// Group 04, slot 3, compares with dItemProductHave04.
				if(GameSettingMng.dItemProductHaveUnLock04_3 <= GameSettingMng.dItemProductHave04){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct05_02")
			{
				if(GameSettingMng.dItemProductHaveUnLock05_2 <= GameSettingMng.dItemProductHave05){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct05_03")
			{
				if(GameSettingMng.dItemProductHaveUnLock05_3 <= GameSettingMng.dItemProductHave05){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct06_02")
			{
				if(GameSettingMng.dItemProductHaveUnLock06_2 <= GameSettingMng.dItemProductHave06){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct06_03")
			{
				if(GameSettingMng.dItemProductHaveUnLock06_3 <= GameSettingMng.dItemProductHave06){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct07_02")
			{
				// Group 07 uses the same pattern with dItemProductHave07.
				if(GameSettingMng.dItemProductHaveUnLock07_2 <= GameSettingMng.dItemProductHave07){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct07_03")
			{
				if(GameSettingMng.dItemProductHaveUnLock07_3 <= GameSettingMng.dItemProductHave07){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct08_02")
			{
				if(GameSettingMng.dItemProductHaveUnLock08_2 <= GameSettingMng.dItemProductHave08){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct08_03")
			{
				if(GameSettingMng.dItemProductHaveUnLock08_3 <= GameSettingMng.dItemProductHave08){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct09_02")
			{
				if(GameSettingMng.dItemProductHaveUnLock09_2 <= GameSettingMng.dItemProductHave09){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct09_03")
			{
				if(GameSettingMng.dItemProductHaveUnLock09_3 <= GameSettingMng.dItemProductHave09){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct10_02")
			{
				if(GameSettingMng.dItemProductHaveUnLock10_2 <= GameSettingMng.dItemProductHave10){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
				}
			}else if(strPPName == "ItemStrengthProduct10_03")
			{
				// This is the last of the twenty threshold keys, two per group for groups 01 to
				// 10.
				if(GameSettingMng.dItemProductHaveUnLock10_3 <= GameSettingMng.dItemProductHave10){
					objChangeBc(goBtnObj,true);
				}else{
					objChangeBc(goBtnObj,false);
                }
            }
            else
			{
				// Reached by every key that matches none of the twenty threshold keys. That
				// includes each MonsDfeatItemBox key sent by setBtnDefMonster. Done is not touched
				// here.
				goBtnObj.GetComponent<BoxCollider>().enabled = true;
				goBtnObj.transform.FindChild("Lock").gameObject.SetActive(false);
			}
			
		}else if(PlayerPrefs.GetInt(strPPName) == 2){
			// Done state: item sprite, opaque white tint, collider on, Lock hidden and Done shown.
			goBtnObj.GetComponent<UISprite>().spriteName = strSpriteName;
			goBtnObj.GetComponent<UISprite>().color = new Color32(
				255,
				255,
				255,
				255);
			goBtnObj.GetComponent<BoxCollider>().enabled = true;
			// The button needs Lock and Done as direct children; if either is missing, this
			// throws.
			goBtnObj.transform.FindChild("Lock").gameObject.SetActive(false);
			goBtnObj.transform.FindChild("Done").gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Enables the BoxCollider on obj. flg is not read, so callers get an enabled collider whether
	/// they pass true or false.
	/// </summary>
	private void objChangeBc(GameObject obj,bool flg)
	{
		obj.GetComponent<BoxCollider>().enabled = true;
	}

    /// <summary>
    /// Puts every shop button into a neutral state before setBtnObj runs: collider off, with Lock
    /// and Done both hidden. The loop stores each strength array and then goMonsDfeatItemBox in
    /// goArrInitTmp and hands it to initClr. The exit buttons are then cleared the same way,
    /// inline.
    /// </summary>
    private void initClear()
    {
        // Eleven passes: cases 1 to 10 pick goStrengthProduct01 to 10, and case 11 picks
        // goMonsDfeatItemBox.
        for(int i=1;i<=11;i++)
        {
            switch (i)
            {
                case 1:
                    goArrInitTmp = goStrengthProduct01;
                    break;
                case 2:
                    goArrInitTmp = goStrengthProduct02;
                    break;
                case 3:
                    goArrInitTmp = goStrengthProduct03;
                    break;
                case 4:
                    goArrInitTmp = goStrengthProduct04;
                    break;
                case 5:
                    goArrInitTmp = goStrengthProduct05;
                    break;
                case 6:
                    goArrInitTmp = goStrengthProduct06;
                    break;
                case 7:
                    goArrInitTmp = goStrengthProduct07;
                    break;
                case 8:
                    goArrInitTmp = goStrengthProduct08;
                    break;
                case 9:
                    goArrInitTmp = goStrengthProduct09;
                    break;
                case 10:
                    goArrInitTmp = goStrengthProduct10;
                    break;
                case 11:
                    goArrInitTmp = goMonsDfeatItemBox;
                    break;
            }
            
            // Every selected array must be assigned; a null array makes initClr throw when it
            // reads Length.
            initClr(goArrInitTmp);
        }

        // goExits is cleared over its whole length, not just the five elements that setBtnExitItem
        // uses.
        for (int i = 0; i < goExits.Length;i++)
        {
            goExits[i].GetComponent<BoxCollider>().enabled = false;
            goExits[i].transform.FindChild("Lock").gameObject.SetActive(false);
            goExits[i].transform.FindChild("Done").gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Disables the collider and hides the Lock and Done children of each element; an empty array
    /// does nothing. Every element needs a BoxCollider and both children. Otherwise the call throws
    /// partway through, and the remaining elements are left as they were.
    /// </summary>
    public void initClr(GameObject[] ObjArray)
    {
        for (int i = 0; i < ObjArray.Length; i++)
        {
            ObjArray[i].GetComponent<BoxCollider>().enabled = false;
            ObjArray[i].transform.FindChild("Lock").gameObject.SetActive(false);
            ObjArray[i].transform.FindChild("Done").gameObject.SetActive(false);
        }
    }
	
	#endregion
}
