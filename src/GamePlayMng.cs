/*
 * Drives the main play screen. Awake caches UI pieces, loads saved data through GameDataMng and
 * restores up to four recent monster levels. Start then shows the opening story or the first
 * tutorial step, spawns the owned product sprites, picks the background, works out how far the mob
 * count fell while the app was closed, and resumes or clears the timed bonus. After that, Update
 * counts the bonus down each frame, and closeTutoPopUp moves the tutorial state forward and
 * unlocks buy buttons; once that state reaches 8, generateMonstar reschedules itself with Invoke.
 * Nearly all state lives in static GameSettingMng fields and PlayerPrefs keys, so Awake must run
 * before Start.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MyLibrary;

// ゲームプレイのメインメソッド
public class GamePlayMng : MonoBehaviour {
	/// <summary>
	/// The UI root found in Awake; popups, tutorial steps, fades and the bonus effect are all
	/// parented under it.
	/// </summary>
	private GameObject goUI;
	private GameObject goFadeTmp;
	public GameObject goParrentMonstarObj; // モンスター表示データ
	public GameObject[] goLvMonstars; // モンスター
	private GameObject goMonstar; // モンスター表示用
	public GameObject[] goParrentProductObjs; // 商品表示データ
	/// <summary>
	/// Shared with pro4posChange and pro7posChange, which parent into this field, so it must be
	/// assigned before either of them is called.
	/// </summary>
	private GameObject goParrentProductObj; // 商品表示データ表示用
	public GameObject[] goLvProducts; // 商品
	private GameObject goProduct; // 表示用

	// 殲滅人数加減用の初期数
	private ulong firstMob;
	/// <summary>
	/// Holds the amount removed in one reduction step of changeStartMobNo; it carries no meaning
	/// between calls.
	/// </summary>
	private ulong uDamageNo;

	// ボーナス関係
	private float fBonusInitTime = 180f; //每次时间
	/// <summary>
	/// Seconds left in the current bonus, counted down by remainBonusTime. A value equal to
	/// fBonusInitTime marks a timer that has not started ticking, and bonusTimeStart and GPMNGPause
	/// rely on that.
	/// </summary>
	private float fBonusStartTime;
	/// <summary>
	/// Hours between bonuses; nextBonusTimeSet multiplies it by 3600, so 3 gives 10,800 seconds.
	/// </summary>
	private long lBonusTimeInterval = 3; //间隔时间
	/// <summary>
	/// While this is false, bonusTimeNow refreshes the mob-rate label on every bonus frame; it is
	/// set back to false when a bonus ends.
	/// </summary>
	private bool bBonusLabelFlg = false;
	private GameObject goNowMobAddLabel;
	private UILabel uilNowMobAddLabel;
	private TweenScale twsNowMobAddLabel;
	private GameObject goBonusEffect;

	// 履歴画面状態表記
	public GameObject goActMonstarIcon;

	// 商店にあらたな出来事があると新item
	public GameObject goActNewItemIcon;
	public GameObject goActNewItemIconPro;

	// チュートリアルで使うもの
	private GameObject goTutoPopUpObj;
	/// <summary>
	/// Only one arrow is tracked. tutoArrowDisplay overwrites it and closeTutoArrow destroys
	/// whatever it holds.
	/// </summary>
	private GameObject goTutoArrow;
	private GameObject goMainArea;

	// GamePlayを操る変数を取得
	private GameStatusMng gsMng;

	//商店内のオブジェクトを取得
	private GameObject goDruggableGame;

	/// <summary>
	/// goBgLock[i] pairs with the key ppSetLock[i] by index, and setLockObj needs goBgLock to be at
	/// least as long as ppSetLock.
	/// </summary>
	public GameObject[] goBgLock; // lockのオブジェクト
	public string[] ppSetLock; //lockの、PlayerPrefs情報
	/// <summary>
	/// Shared by pro4posChange and pro7posChange; for a slot number outside 1 to 10 it keeps the
	/// position from the previous call.
	/// </summary>
	private Vector3 tmpPos; // 一時的なposition値保存用バックアップ

	/// <summary>
	/// Keeps its scene state until tutorialBuyBtnChange sees tutorial state 8 or higher and turns
	/// it on.
	/// </summary>
	public GameObject goWallAd; // 広告バナーのオブジェクト

	private bool bSocialFlg = true;
	
	private static Dictionary<string, int> dicDataA;
	private static Dictionary<string, int> dicDataB;
	private static Dictionary<string, int> dicDataC;
	private static Dictionary<string, int> dicDataD;
	/// <summary>
	/// Levels of the most recently spawned monsters, oldest first, at most four. Awake fills it
	/// from PlayerPrefs and ppSaveMobLv keeps it in step with the mobNo keys.
	/// </summary>
	private List<int> appearMobLv;
	
	// 最初におこる処理
	void Awake () {
		// 表示UI配置
		goUI = GameObject.Find( "UI" );
		
		// The label, its colour and its TweenScale are cached here because bonusTimeStart and
		// bonusTimeNow change them on every bonus; the label starts white.
		goNowMobAddLabel = goUI.transform.FindChild ("Header/Label_NowMobAdd").gameObject;
		uilNowMobAddLabel = goNowMobAddLabel.GetComponent<UILabel>();
		twsNowMobAddLabel = goNowMobAddLabel.GetComponent<TweenScale>();
		uilNowMobAddLabel.color = new Color32(255, 255, 255, 255);
		
		// GameStatusMng must sit on the same object, because tutorialBuyBtnChange, generateMonstar
		// and closeTutoPopUp read the tutorial state through it.
		gsMng = gameObject.GetComponent<GameStatusMng>();
		
		//ショップ内のオブジェクト
		goDruggableGame = gameObject.transform.FindChild ("ScrollArea/ScrollView/DruggableGame").gameObject;
		
		// データをセットしておく
		GameDataMng.saveDataRead();

		// lock用の配列
		ppSetLock = new string[]{
			"ItemProduct01",
			"ItemProduct02",
			"ItemProduct03",
			"ItemProduct04",
			"ItemProduct05",
			"ItemProduct06",
			"ItemProduct07",
			"ItemProduct08",
			"ItemProduct09",
			"ItemProduct10"
			};

		//直前に出現したモブのLvの記録
		appearMobLv = new List<int>();

		//セーブデータ確認
		if (PlayerPrefs.HasKey ("mobNo0")) {
			// Each key is checked on its own, so the list holds only the levels whose keys exist,
			// in key order.
			appearMobLv.Add(PlayerPrefs.GetInt("mobNo0"));
		}
		if (PlayerPrefs.HasKey ("mobNo1")) {
			appearMobLv.Add(PlayerPrefs.GetInt("mobNo1"));
		}
		if (PlayerPrefs.HasKey ("mobNo2")) {
			appearMobLv.Add(PlayerPrefs.GetInt("mobNo2"));
		}
		if (PlayerPrefs.HasKey ("mobNo3")) {
			appearMobLv.Add(PlayerPrefs.GetInt("mobNo3"));
		}

		//チュートリアル時の、商品状態を設定する
		tutorialBuyBtnChange();
	}
	
	/// <summary>
	/// チュートリアルを終えるまでは、商品が購入させないようにBoxcolliderのenableをfalseに
	/// そしてチュートリアル終了後、Boxcolliderのenabledをtrue
	/// </summary>
	public void tutorialBuyBtnChange(){
		// Assumes goParrentProductObjs holds at least ten entries, each with a child named BtnBuy
		// that carries a BoxCollider.
		GameObject pro1Btn = goParrentProductObjs[0].transform.FindChild("BtnBuy").gameObject;
		GameObject pro2Btn = goParrentProductObjs[1].transform.FindChild("BtnBuy").gameObject;
		GameObject pro3Btn = goParrentProductObjs[2].transform.FindChild("BtnBuy").gameObject;
		GameObject pro4Btn = goParrentProductObjs[3].transform.FindChild("BtnBuy").gameObject;
		GameObject pro5Btn = goParrentProductObjs[4].transform.FindChild("BtnBuy").gameObject;
		GameObject pro6Btn = goParrentProductObjs[5].transform.FindChild("BtnBuy").gameObject;
		GameObject pro7Btn = goParrentProductObjs[6].transform.FindChild("BtnBuy").gameObject;
		GameObject pro8Btn = goParrentProductObjs[7].transform.FindChild("BtnBuy").gameObject;
		GameObject pro9Btn = goParrentProductObjs[8].transform.FindChild("BtnBuy").gameObject;
		GameObject pro10Btn = goParrentProductObjs[9].transform.FindChild("BtnBuy").gameObject;
		
		GameObject[] productBtns = new GameObject[]{
			pro1Btn,
			pro2Btn,
			pro3Btn,
			pro4Btn,
			pro5Btn,
			pro6Btn,
			pro7Btn,
			pro8Btn,
			pro9Btn,
			pro10Btn};
		
		// Tutorial state 1 unlocks only the first product's buy button and state 5 only the
		// second. States 0, 3, 4, 6 and 7 lock all ten, and 8 or more unlocks all of them. State 2
		// or a negative value leaves the colliders as they were.
		if(gsMng.getPPTutorial() == 1){
			for(int i = 0; i < 10; i++){
				if(i == 0){
					productBtns[i].GetComponent<BoxCollider>().enabled = true;
				} else {
					productBtns[i].GetComponent<BoxCollider>().enabled = false;
				}
			}
		}else if(gsMng.getPPTutorial() == 5){
			for(int i = 0; i < 10; i++){
				if(i == 1){
					productBtns[i].GetComponent<BoxCollider>().enabled = true;
				} else {
					productBtns[i].GetComponent<BoxCollider>().enabled = false;
				}
			}
		}else if(gsMng.getPPTutorial() == 0 || gsMng.getPPTutorial() == 3 || gsMng.getPPTutorial() == 4 || gsMng.getPPTutorial() == 6 || gsMng.getPPTutorial() == 7){
			for(int i = 0; i < 10; i++){
				productBtns[i].GetComponent<BoxCollider>().enabled = false;
			}
		}else if(gsMng.getPPTutorial() >= 8){
			for(int i = 0; i < 10; i++){
				productBtns[i].GetComponent<BoxCollider>().enabled = true;
				// Records FirstEnemy as 1 in PlayerPrefs alongside unlocking the buttons.
				PlayerPrefs.SetInt("FirstEnemy", 1);
			}
			//広告表示
			goWallAd.SetActive(true);
		}
	}
	
	/// <summary>新items了表示
	/// <param name="Flg">持っていないアイテム新規を購入する時は新たな出来事冒頭アイコン表示</param>
	/// </summary>
	
	//新たな出来事があると新出現アイコンを表示する
	public void newItemIconChange(bool Flg){
		// The icon shows only when the shop is closed and Flg is true; any other case hides it, so
		// passing false always clears it.
		if(!GameStatusMng.bShopActiveFlg && Flg){
			//新たな出来事を表示する
			goActNewItemIcon.SetActive(true);
		}else{
			goActNewItemIcon.SetActive(false);
		}
	}
	
	//新たな出来事があると新出現アイコンを表示する
	public void newItemIconProChange(bool Flg){
		// Same rule as newItemIconChange, applied to the second icon.
		if(!GameStatusMng.bShopActiveFlg && Flg){
			//新たな出来事を表示する
			goActNewItemIconPro.SetActive(true);
		}else{
			goActNewItemIconPro.SetActive(false);
		}
	}
	
	// 出口のグレードアップと新アイテム
	public bool jadgeNextExitItem(){
		// iNowExitItem is the index of the exit currently owned, 0 to 4. Each branch tests the
		// unlock tap count of the next exit, so index 2 is compared with uOpenTapExit03. Any other
		// index returns false.
		if(GameSettingMng.iNowExitItem == 4){
			if(GameSettingMng.uTapNoHis >= GameSettingMng.uOpenTapExit05){
				// The first time the tap history reaches the threshold, the new-icon flag is saved
				// to PlayerPrefs, the static flag is set and true is returned. Later calls keep
				// returning true until the matching bExitShop flag is set.
				if(!GameSettingMng.bExit05NewIconFlg){
					PlayerPrefs.SetInt("Exit05NewIcon", 1);
					GameSettingMng.bExit05NewIconFlg = true;
					return true;
				}else{
					if(!GameSettingMng.bExitShop05NewIconFlg){
					return true;
					}else{
					return false;
					}
				}
			}else{
				return false;
			}
		}else if(GameSettingMng.iNowExitItem == 3){
			if(GameSettingMng.uTapNoHis >= GameSettingMng.uOpenTapExit04){
				if(!GameSettingMng.bExit04NewIconFlg){
					PlayerPrefs.SetInt("Exit04NewIcon", 1);
					GameSettingMng.bExit04NewIconFlg = true;
					return true;
				}else{
					if(!GameSettingMng.bExitShop04NewIconFlg){
					return true;
					}else{
					return false;
					}
				}
			}else{
				return false;
			}
		}else if(GameSettingMng.iNowExitItem == 2){
			if(GameSettingMng.uTapNoHis >= GameSettingMng.uOpenTapExit03){
				if(!GameSettingMng.bExit03NewIconFlg){
					PlayerPrefs.SetInt("Exit03NewIcon", 1);
					GameSettingMng.bExit03NewIconFlg = true;
					return true;
				}else{
					if(!GameSettingMng.bExitShop03NewIconFlg){
						return true;
					}else{
						return false;
					}
				}
			}else{
				return false;
			}
		}else if(GameSettingMng.iNowExitItem == 1){
			if(GameSettingMng.uTapNoHis >= GameSettingMng.uOpenTapExit02){
				if(!GameSettingMng.bExit02NewIconFlg){
					PlayerPrefs.SetInt("Exit02NewIcon", 1);
					GameSettingMng.bExit02NewIconFlg = true;
					return true;
				}else{
					if(!GameSettingMng.bExitShop02NewIconFlg){
						return true;
					}else{
						return false;
					}
				}
			}else{
				return false;
			}
		}else if(GameSettingMng.iNowExitItem == 0){
			if(GameSettingMng.uTapNoHis >= GameSettingMng.uOpenTapExit01){
				if(!GameSettingMng.bExit01NewIconFlg){
					PlayerPrefs.SetInt("Exit01NewIcon", 1);
					GameSettingMng.bExit01NewIconFlg = true;
					return true;
				}else{
					if(!GameSettingMng.bExitShop01NewIconFlg){
						return true;
					}else{
						return false;
					}
				}
			}else{
				return false;
			}
		}else{
			return false;
		}
	}
	
	// バナーをクリックするとアプリページに推移する用のメソッド
	public void callAppURL(string[] appName){
		// Only the first array element is read, and a name that matches no case does nothing. The
		// Review case records the review through reviewComp before opening the review URL.
		switch(appName[0]){
		case "Review":
			gameObject.GetComponent<GameDataMng>().reviewComp(true, 1);
			// アプリのページを開く
			Application.OpenURL (GameSettingMng.AndroidReviewUrl);
			break;
		case "AliceIkusei":
			// アプリのページを開く
			Application.OpenURL (GameSettingMng.AndroidAliceIkuseiUrl);
			break;
		case "AliceEscape":
			// アプリのページを開く
			Application.OpenURL (GameSettingMng.AndroidAliceEscapeUrl);
			break;
		case "YandereIkusei":
			// アプリのページを開く
			Application.OpenURL (GameSettingMng.AndroidYandereIkuseiUrl);
			break;
		case "KuroyukiHime":
			// アプリのページを開く
			Application.OpenURL (GameSettingMng.AndroidKuroyukiHimeUrl);
			break;
		case "AkazukinEscape":
			// アプリのページを開く
			Application.OpenURL (GameSettingMng.AndroidAkazukinEscapeUrl);
			break;
		}
	}
	/// <summary>
	/// 強制終了した時に、強制終了した時間とゲーム起動した時間を比較してモンスターMaxの数を返すメソッド
	/// </summary>
	public int monsterAppearNo(){
		// ApplicationQuitTime holds DateTime ticks as a decimal string. A missing or empty value
		// means no quit was ever saved, and the method then returns 0 without touching the stock.
		string sPpQuit = PlayerPrefs.GetString("ApplicationQuitTime", null);
		//一度でも終了時間が保存されていたら
		if(!string.IsNullOrEmpty(sPpQuit)){
			long ldSaveDate = Convert.ToInt64(sPpQuit);
			long ldNowDate = DateTime.Now.Ticks;
			
			long ldTmpQuitTime = ldNowDate - ldSaveDate; //単位tick
			long ldTmpStartTime = ldTmpQuitTime / TimeSpan.TicksPerSecond; //ここで単位を秒にする。
			
			// A negative gap means the clock now reads earlier than the saved time; the stock is
			// zeroed in memory but not written to PlayerPrefs.
			if(ldTmpStartTime < 0){
				// マイナス値が出ている時に何かしらの不具合を感じるので、0で初期化しておく
				GameSettingMng.iDefeatMonstarHave = 0;
				return 0;
			}
			// One mob is granted per full hour away; integer division drops the rest, so 7,300
			// seconds gives 2.
			int iTmpAddMob = (int)(ldTmpStartTime / 3600);
			
			int iAddDefeatMonstarHave = 0; // 戻りの値 iAddDefeatMonstarHave
			
			// もし、イベント分が多い場合は時間分のみイベント分から引く
			if(GameSettingMng.iDefeatMonstarHave > iTmpAddMob){
				iAddDefeatMonstarHave = iTmpAddMob;
				GameSettingMng.iDefeatMonstarHave -= iTmpAddMob;
				PlayerPrefs.SetInt ("DefeatMonstarHave", GameSettingMng.iDefeatMonstarHave);
				PlayerPrefs.Save();
			} else {
				// 時間分より、保有しているDefeatMonstarHaveが少ない場合はその分だけ返す
				iAddDefeatMonstarHave = GameSettingMng.iDefeatMonstarHave;
				// 以下はstaticなので初期化しておかないと、それ以後に同じ数値が使われちゃう
				GameSettingMng.iDefeatMonstarHave = 0;
				PlayerPrefs.SetInt ("DefeatMonstarHave", GameSettingMng.iDefeatMonstarHave);
				PlayerPrefs.Save();
			}
			
			//殲滅人数に起動時bonus人数を加算
			GameSettingMng.uMonstarAtkNo += (ulong)iAddDefeatMonstarHave;
			return iAddDefeatMonstarHave;
		} else {
			return 0; // 加算値としてTick差分が無ければ0を返す
		}
	}
	
	/// <summary>
	/// アプリ起動時に足したMob分を引いてから、起動時のMob数を取得するメソッド
	/// </summary>
	/// <returns>The start mob no.</returns>
	private ulong setStartMobNo(){
		// 強制終了後に倒したモンスターの数を取得する
		int iTmpMinus = monsterAppearNo();
		ulong uTmpMinus = 0;
		
		// firstMob is the baseline that changeStartMobNo measures from, so it must be set before
		// the loop.
		firstMob = GameSettingMng.uGenerateMobNo;
		
		// 倒したモンスターの数だけMob数を計算しなおす
		if(iTmpMinus > 0){
			// Each granted mob repeats one full reduction. Because changeStartMobNo returns the
			// drop measured from firstMob, only the last return is kept, and that value is the
			// total.
			for(int i = 1; i <= iTmpMinus; i++){
				uTmpMinus = changeStartMobNo();
			}
		}
		
		// The total drop is also added to the running all-time count uGenerateMobNoAll.
		GameSettingMng.uGenerateMobNoAll += uTmpMinus;
		
		// firstMob less the whole drop, the count the loop has already left in uGenerateMobNo;
		// Start then overwrites uGenerateMobNo with this return value.
		return firstMob - uTmpMinus;
	}
	
	/// <summary>
	/// 現在のMob数値を再計算するメソッド
	/// </summary>
	/// <returns>The start mob no.</returns>
	private ulong changeStartMobNo(){
		// Rolls a level from 1 to iMonstarMaxLv inclusive, since the int Random.Range excludes its
		// upper bound, and passes it to Monster.reduceMob as a normal spawn does.
		GameSettingMng.iMonstarLv = UnityEngine.Random.Range(1,GameSettingMng.iMonstarMaxLv+1);
		Monster.reduceMob(GameSettingMng.iMonstarLv);
		// Ten times over, the floor of uGenerateMobNo times fReducePer is removed. With 1,000 mobs
		// and a rate of 0.1, the steps remove 100, 90, 81, 72, 65, 59, 53, 48, 43 and 38, which
		// leaves 351, so the call returns 649.
		for(int i = 1; i <= 10; i++){
			uDamageNo = (ulong)System.Math.Floor(GameSettingMng.uGenerateMobNo * GameSettingMng.fReducePer);
			GameSettingMng.uGenerateMobNo -= uDamageNo;
		}
		return (firstMob - GameSettingMng.uGenerateMobNo); //これでた値全てトータル殲滅数に足す
	}
	
	// 起動時に発生するメソッド値を用意しておく
	void Start(){
		// OPムービーの表示
		if(PlayerPrefs.GetInt("OpFinish") != 1){
			// ゲーム開始日
			PlayerPrefs.SetString("gameStart", DateTime.Now.ToString("yyyy/MM/dd"));
			// Reached when OpFinish is not 1: the opening story popup goes under the UI root. The
			// else branch instead shows tutorial step 1 and its arrow while the tutorial state is
			// still 0.
			GameObject goTmp = MyMethod.setInstantiate("PopUpStoryOP");
			MyMethod.setParrent(ref goTmp, ref goUI, "Under");
			goTmp = null;
		}else if(GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>().getPPTutorial() == 0){
			//初期動作
			tutorialPopUp(1);
			tutoArrowDisplay(1);
		}
		
		// モンスター創造
		Invoke("generateMonstar", GameSettingMng.fGenetateMonstarInterval);

		// 商品タップ作動
		generateProduct();

		// モンスター挑戦不作動
		goActMonstarIcon.SetActive(false);
		// モンスターアイコン点滅
		switchMonstarIcon();
		
		// 商品画像にロック設定をする
		setLockObj();

		// メインBGを変える
		setMainBg();

		//**起動時キル数の値渡し
		GameSettingMng.uGenerateMobNo = setStartMobNo();

		// 3分ボーナス中かどうかのチェック
		remainBonusTimeJudge();
		// These label refreshes come after the mob count and bonus state above have been settled.
		goDruggableGame.GetComponent<GameShop>().labelChange();
		
		//**gameStart時に実行したい関数
		goNowMobAddLabel.GetComponent<Label>().dispAddSecoundMob();

		//レビュー
		if(PlayerPrefs.GetInt ("ReviewFlg") == 1){
			// A ReviewFlg of 1 shows the review-complete popup, calls reviewComp(true, 2) and adds
			// 300 to the mob count. This runs after setStartMobNo has assigned uGenerateMobNo, so
			// the 300 is not overwritten.
			GameObject goTmp = MyMethod.setInstantiate("PopUpReviewComp");
			MyMethod.setParrent(ref goTmp, ref goUI, "Under");
			//**レビュー完了後に行われるmob増加
			gameObject.GetComponent<GameDataMng>().reviewComp(true, 2);
			GameSettingMng.uGenerateMobNo += 300;
		}

	}

	/// <summary>
	/// Hands off to bonusTimeNow every frame; that method does nothing unless a bonus is running.
	/// </summary>
	void Update () {
		//ボーナス起動の一定時間監視
		bonusTimeNow();
	}
	
	/// <summary>
	/// ポップアップチュートリアルの表示
	/// </summary>
	/// <param name="tutoNo">チュートリアルの内容</param>
	public void tutorialPopUp(int tutoNo){
		// Loads a prefab named Tutorial plus the two-digit step, so 3 loads Tutorial03. Only the
		// newest popup is tracked for closeTutoPopUp.
		goTutoPopUpObj = MyMethod.setInstantiate("Tutorial"+tutoNo.ToString("00"));
		MyMethod.setParrent(ref goTutoPopUpObj, ref goUI, "Under");
	}
	
	/// <summary>
	/// チュートリアルのポップアップを閉じる
	/// </summary>
	/// <param name="stringArray">tutoの配列</param>
	public void closeTutoPopUp(string[] stringArray){
		// Destroy tutorial obj
		Destroy(goTutoPopUpObj);
		// The popup is destroyed before the switch, so each case runs with it already gone. Only
		// stringArray[0] picks the case, and unknown names just close the popup.
		goTutoPopUpObj = null;
		Resources.UnloadUnusedAssets ();
		
		switch(stringArray[0]){
		case "tuto2":
			tutoArrowDisplay(21);
			break;
		case "tuto3":
			// The state is set to 3 before generateMonstar is called, because that method spawns
			// nothing below state 3; the exit collider and a mob are enabled first.
			gsMng.setPPTutorial(3);
			tutorialBuyBtnChange();
			GameObject goExit = GameObject.Find("Exit");
			goExit.GetComponent<BoxCollider>().enabled = true;
			goExit.GetComponent<Exit>().generateMob();
			generateMonstar();
			break;
		case "tuto4":
			tutoArrowDisplay(4);
			GameObject.FindWithTag("Enemy").transform.FindChild("Alice").gameObject.GetComponent<BoxCollider>().enabled = true;
			break;
		case "tuto5":
			gsMng.setPPTutorial(5);
			tutorialBuyBtnChange();
			// Scrolls the shop view for step 6 before that step's arrow is placed on sub02.
			gameObject.transform.FindChild ("ScrollArea/ScrollView").gameObject.GetComponent<ScrollReset>().tutorial06Scroll();
			tutoArrowDisplay(6);
			break;
		case "tuto7":
			gsMng.setPPTutorial(7);
			tutorialBuyBtnChange();
			tutoArrowDisplay(7);
			break;
		case "tuto8":
			// State 8 is set before the two calls, so tutorialBuyBtnChange unlocks every buy
			// button and generateMonstar starts its repeating spawn timer; both happen only at 8
			// or higher.
			gsMng.setPPTutorial(8);
			tutorialBuyBtnChange();
			generateMonstar();
			break;
		}
	}
	
	/// <summary>
	/// Waits 15 seconds, then tries one spawn through generateMonstar.
	/// </summary>
	private IEnumerator waitForGenerateMonster(){
		yield return new WaitForSeconds (15);
		generateMonstar();
	}
	
	/// <summary>
	/// 各チュートリアルの矢印を表示する
	/// </summary>
	/// <param name="tutoNo">tutorialNo</param>
	public void tutoArrowDisplay(int tutoNo){
		// Each known step instantiates its arrow prefab and parents it under the object it points
		// at: the main area, the enemy, a sub area, the footer or the UI root. Any other number
		// does nothing and leaves goTutoArrow as it was.
		switch(tutoNo){
		case 1:
			goTutoArrow = MyMethod.setInstantiate("TutorialArrow01");
			goMainArea = gameObject.transform.FindChild ("ScrollArea/ScrollView/DruggableGame/DruggableObj/MainArea").gameObject;
			MyMethod.setParrent(ref goTutoArrow, ref goMainArea, "Under");
			goMainArea = null;
			break;
		case 4:
			goTutoArrow = MyMethod.setInstantiate("TutorialArrow04");
			GameObject goEnemy = GameObject.FindWithTag("Enemy");
			MyMethod.setParrent(ref goTutoArrow, ref goEnemy, "Under");
			goEnemy = null;
			// Step 4 also enables the collider on the enemy's Alice child so that it can receive
			// input.
			GameObject.FindWithTag("Enemy").transform.FindChild("Alice").gameObject.GetComponent<BoxCollider>().enabled = true;
			break;
		case 6:
			goTutoArrow = MyMethod.setInstantiate("TutorialArrow06");
			GameObject goSub02 = gameObject.transform.FindChild ("ScrollArea/ScrollView/DruggableGame/DruggableObj/SubArea/sub02").gameObject;
			MyMethod.setParrent(ref goTutoArrow, ref goSub02, "Under");
			goSub02 = null;
			break;
		case 7:
			goTutoArrow = MyMethod.setInstantiate("TutorialArrow07");
			GameObject goFooter = GameObject.FindWithTag("Footer");
			MyMethod.setParrent(ref goTutoArrow, ref goFooter, "Under");
			goFooter = null;
			break;
		case 21:
			goTutoArrow = MyMethod.setInstantiate("TutorialArrow02_1");
			GameObject goSub01 = gameObject.transform.FindChild ("ScrollArea/ScrollView/DruggableGame/DruggableObj/SubArea/sub01").gameObject;
			MyMethod.setParrent(ref goTutoArrow, ref goSub01, "Under");
			goSub01 = null;
			break;
		case 22:
			goTutoArrow = MyMethod.setInstantiate("goTutoArrow02_2");
			MyMethod.setParrent(ref goTutoArrow, ref goUI, "Under");
			break;
		}
	}
	
	/// <summary>
	/// 各チュートリアルの矢印を閉じる
	/// </summary>
	public void closeTutoArrow(){
		// Destroys only the arrow currently held; UnloadUnusedAssets then frees assets that
		// nothing references any more.
		Destroy(goTutoArrow);
		goTutoArrow = null;
		Resources.UnloadUnusedAssets ();
	}

	// ボーナス処理
	/// <summary>
	/// 3時間おきにボーナスタイムをセットする
	/// </summary>
	private void nextBonusTimeSet(){
		//開始時間の取得
		long ldNowDate = DateTime.Now.Ticks;
		// Stores whole seconds counted in DateTime ticks, not Unix time; with an interval of 3,
		// the saved value is now plus 10,800.
		long ldNowDateSS = ldNowDate / TimeSpan.TicksPerSecond;

		//次の開始時間
		long nextTime = ldNowDateSS + (3600 * lBonusTimeInterval);
		PlayerPrefs.SetString ("BonusEndTime", nextTime.ToString());
	}
	
	/// <summary>
	/// 次のボーナスタイムがいつか数値を表示する
	/// </summary>
	public void nextBonusTimeDisplay(){
		// 保存された値を変換し表示する
		DateTime convertDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("BonusEndTime")) * TimeSpan.TicksPerSecond);
		GameObject.Find("NextTime").GetComponent<UILabel>().text = convertDate.ToString("yyyy/MM/dd HH:mm");
	}
	
	/// <summary>
	/// ボーナスタイムに移行する時に行われる処理
	/// </summary>
	public void bonusTimeStart(){
		//モブ数加算値変更
		GameSettingMng.bBonusFlg = true;
		//エフェクトをつける
		goBonusEffect = MyMethod.setInstantiate ("BoostEffect");
		// The effect is parented under the UI root, the label turns gold and its scale tween
		// starts; bonusTimeNow undoes all three when time runs out.
		MyMethod.setParrent(ref goBonusEffect, ref goUI, Vector3.one, new Vector3(1,1,1), "Under");
		uilNowMobAddLabel.color = new Color32(255, 210, 24, 255);
		twsNowMobAddLabel.enabled = true;
		// Equality with fBonusInitTime means the bonus starts from the full 180 seconds. A bonus
		// resumed with a saved remainder does not schedule the next one.
		if(fBonusStartTime == fBonusInitTime){
			// 最初の時間のみ、次のボーナスタイムを3時間後にセットする
			nextBonusTimeSet();
		}
	}
	
	/// <summary>
	/// ボーナスタイム中の処理
	/// </summary>
	public void bonusTimeNow(){
		// While the bonus runs, remainBonusTime ticks the clock and dAddBonus is held at 1.5. When
		// the clock reaches zero or below, the multiplier returns to 1, the timer is reloaded for
		// the next bonus, the saved remainder is cleared, and the effect and label styling are
		// removed.
		if(GameSettingMng.bBonusFlg){
			if(!bBonusLabelFlg){
				goNowMobAddLabel.GetComponent<Label>().dispAddSecoundMob();
			}
			remainBonusTime();
			GameSettingMng.dAddBonus = 1.5;
			if(fBonusStartTime <= 0){
				GameSettingMng.bBonusFlg = false;
				GameSettingMng.dAddBonus = 1;
				fBonusStartTime = fBonusInitTime;
				goNowMobAddLabel.GetComponent<Label>().dispAddSecoundMob();
				bBonusLabelFlg = false;
				PlayerPrefs.SetFloat ("BonusRemainTime", 0);

				//エフェクトを消す
				Destroy(goBonusEffect);
				goBonusEffect = null;
				Resources.UnloadUnusedAssets ();
				uilNowMobAddLabel.color = new Color32(255, 255, 255, 255);
				twsNowMobAddLabel.enabled = false;
			}
		}
	}
	
	// ボーナスの残り時間を計算する
	public void remainBonusTime(){
		if(GameSettingMng.bBonusFlg){
			fBonusStartTime -= Time.deltaTime;
			// Whole minutes and the leftover seconds; 125.4 gives 2 and 5.
			GameSettingMng.iBonusRemainMinutes = (int)(fBonusStartTime / 60);
			GameSettingMng.iBonusRemainSeconds = (int)fBonusStartTime - (GameSettingMng.iBonusRemainMinutes * 60);
		}
	}
	
	public void GPMNGPause(){
		// Saves the remainder only in the middle of a bonus; outside a bonus the timer sits at
		// fBonusInitTime, so nothing is written.
		if(fBonusStartTime != fBonusInitTime && fBonusStartTime != 0){
			PlayerPrefs.SetFloat ("BonusRemainTime", fBonusStartTime);
		}
	}
	
	private void remainBonusTimeJudge(){
		// 残り時間が記録されていた場合、つまり前回終了時にボーナス中だった場合
		if(PlayerPrefs.GetFloat ("BonusRemainTime") > 0){
			GameSettingMng.bBonusFlg = true;
			// The remainder is loaded before bonusTimeStart runs, so the timer no longer equals
			// 180 and no new next-bonus time is set.
			fBonusStartTime = PlayerPrefs.GetFloat ("BonusRemainTime");
			// セーブデータを消す
			gameObject.GetComponent<GameDataMng>().setPreBonusFlg(false);
			bonusTimeStart();
			SoundManager.Instance.PlayBGM (Bgm.MAINBGM);
		}else if(PlayerPrefs.GetInt ("PreBonusFlg") == 1){
			fBonusStartTime = fBonusInitTime;
			// セーブデータを消す
			gameObject.GetComponent<GameDataMng>().setPreBonusFlg(false);
			bonusTimeStart();
			SoundManager.Instance.PlayBGM (Bgm.MAINBGM);
		}else{
			GameSettingMng.bBonusFlg = false;
			fBonusStartTime = fBonusInitTime;
			// セーブデータを消す
			gameObject.GetComponent<GameDataMng>().setPreBonusFlg(false);
			SoundManager.Instance.PlayBGM (Bgm.MAINBGM);
		}
	}
	
	// BGの背景を設定する　tag:MainBg 新背景を作ったらここに該当BGを追加する
	// BGはHirearchyで作成したものではない別のものを使う setInstantiateで呼び出して
	//該当背景に合わせてオブジェクトを作る
	// 理由としては、Bgは切り替え式になるから
	public void setMainBg(){
		// Destroys any background clone left by an earlier call so that only one remains;
		// GameObject.Find matches active objects only.
		if(GameObject.Find ("MainBg00(Clone)") != null){
			Destroy(GameObject.Find ("MainBg00(Clone)"));
		}
		if(GameObject.Find ("MainBg01(Clone)") != null){
			Destroy(GameObject.Find ("MainBg01(Clone)"));
		}
		if(GameObject.Find ("MainBg02(Clone)") != null){
			Destroy(GameObject.Find ("MainBg02(Clone)"));
		}
		if(GameObject.Find ("MainBg03(Clone)") != null){
			Destroy(GameObject.Find ("MainBg03(Clone)"));
		}
		if(GameObject.Find ("MainBg04(Clone)") != null){
			Destroy(GameObject.Find ("MainBg04(Clone)"));
		}
		if(GameObject.Find ("MainBg05(Clone)") != null){
			Destroy(GameObject.Find ("MainBg05(Clone)"));
		}
		
		GameObject goBg;
		// Picks the highest exit whose ItemExit key equals 2, checking 05 down to 01, and falls
		// back to MainBg00. The chosen background is parented under the monster parent with the
		// None option.
		if(PlayerPrefs.GetInt ("ItemExit05") == 2){
			goBg = MyMethod.setInstantiate("MainBg05");
		} else if(PlayerPrefs.GetInt ("ItemExit04") == 2){
			goBg = MyMethod.setInstantiate("MainBg04");
		} else if(PlayerPrefs.GetInt ("ItemExit03") == 2){
			goBg = MyMethod.setInstantiate("MainBg03");
		} else if(PlayerPrefs.GetInt ("ItemExit02") == 2){
			goBg = MyMethod.setInstantiate("MainBg02");
		} else if(PlayerPrefs.GetInt ("ItemExit01") == 2){
			goBg = MyMethod.setInstantiate("MainBg01");
		} else {
			goBg = MyMethod.setInstantiate("MainBg00");
		}
		// MainBg
		MyMethod.setParrent(ref goBg, ref goParrentMonstarObj, "None");
	}
	
	// 商品に、購入するかのロックをかける
	public void setLockObj(){
		// Every lock is hidden first, so any lock past the end of ppSetLock stays hidden.
		for (int i = 0; i < goBgLock.Length; i++ ){
			goBgLock[i].SetActive(false);
		}
		
		for (int i = 0; i < ppSetLock.Length; i++ ){
			// A missing key reads as 0, so a product never recorded shows its lock; any non-zero
			// value hides it.
			if(PlayerPrefs.GetInt (ppSetLock[i]) == 0){
				goBgLock[i].SetActive(true);
			}else{
				goBgLock[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// フェードを表示し、一定時間後に破棄するメソッド
	/// </summary>
	protected void setFadeInOut(){
		// Fadeイン生成
		goFadeTmp = MyMethod.setInstantiate("FadeIn");
		// The coroutine is started by name, so waitForDestroy must keep that exact name.
		MyMethod.setParrent(ref goFadeTmp, ref goUI, Vector3.one, new Vector3(0,0,0), "Under");

		// 待機後に破棄させる
		StartCoroutine("waitForDestroy");
	}

	// Fade動作を削除するメソッド
	private IEnumerator waitForDestroy(){
		// Destroys whatever goFadeTmp holds when the wait ends.
		yield return new WaitForSeconds(1.5f);
		Destroy(goFadeTmp);
	}

	// ストーリーを表示するメソッド
	// 1.5秒後にストーリーを表示するように
	public void setStory(string StoryName){
		StartCoroutine (wantoForSetStory(StoryName));
	}
	
	// フェード完了後にストーリーを表示させる
	private IEnumerator wantoForSetStory(string StoryName){
		yield return new WaitForSeconds(1.5f);

		GameObject goTmp;
		// Product01 to Product10 map to PopUpStory01 to PopUpStory10 under the UI root; any other
		// name shows nothing after the wait.
		switch(StoryName){
		case "Product01":
			goTmp = MyMethod.setInstantiate("PopUpStory01");
			MyMethod.setParrent(ref goTmp, ref goUI, Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product02":
			goTmp = MyMethod.setInstantiate("PopUpStory02");
			MyMethod.setParrent(ref goTmp, ref goUI, Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product03":
			goTmp = MyMethod.setInstantiate("PopUpStory03");
			MyMethod.setParrent(ref goTmp, ref goUI, Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product04":
			goTmp = MyMethod.setInstantiate("PopUpStory04");
			MyMethod.setParrent(ref goTmp, ref goUI, Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product05":
			goTmp = MyMethod.setInstantiate("PopUpStory05");
			MyMethod.setParrent(ref goTmp, ref goUI, Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product06":
			goTmp = MyMethod.setInstantiate("PopUpStory06");
			MyMethod.setParrent(ref goTmp, ref goUI, Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product07":
			goTmp = MyMethod.setInstantiate("PopUpStory07");
			MyMethod.setParrent(ref goTmp, ref goUI, Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product08":
			goTmp = MyMethod.setInstantiate("PopUpStory08");
			MyMethod.setParrent(ref goTmp, ref goUI, Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product09":
			goTmp = MyMethod.setInstantiate("PopUpStory09");
			MyMethod.setParrent(ref goTmp, ref goUI, Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product10":
			goTmp = MyMethod.setInstantiate("PopUpStory10");
			MyMethod.setParrent(ref goTmp, ref goUI, Vector3.one, new Vector3(0,0,0), "Under");
			break;

		}
	}

	// モンスターを出現させる
	private void generateMonstar(){
		// A spawn needs no active monster, a spawn count no higher than iMonstarMaxNo and a
		// tutorial state of 3 or more. bActMonstar is set at once, so another call cannot spawn
		// until it goes false again.
		if(!GameSettingMng.bActMonstar && GameSettingMng.iMonstarMaxNo >= GameSettingMng.iMonstarNo && gsMng.getPPTutorial() >= 3){
			GameSettingMng.bActMonstar = true;
			GameSettingMng.uMonstarAtkNo ++;
			GameSettingMng.iMonstarNo ++;

			// The level runs from 1 to iMonstarMaxLv inclusive and is used minus one as an index
			// into goLvMonstars, so that array needs iMonstarMaxLv entries.
			GameSettingMng.iMonstarLv = UnityEngine.Random.Range(1,GameSettingMng.iMonstarMaxLv+1);
			Monster.reduceMob(GameSettingMng.iMonstarLv);
			
			goMonstar = goLvMonstars[GameSettingMng.iMonstarLv - 1];
			GameObject goTmp = MyMethod.setInstantiate(ref goMonstar);
			MyMethod.setParrent(ref goTmp, ref goParrentMonstarObj, Vector3.one, new Vector3(0,200,0), "Under");
			
			// The getFirstEnemy check below runs last, so it alone decides whether the spawned
			// Alice collider ends up enabled.
			if(gsMng.getPPTutorial() == 3){
				goTmp.transform.FindChild("Alice").gameObject.GetComponent<BoxCollider>().enabled = false;
			}else{
				goTmp.transform.FindChild("Alice").gameObject.GetComponent<BoxCollider>().enabled = true;
			}
			
			if(!gsMng.getFirstEnemy()){
				goTmp.transform.FindChild("Alice").gameObject.GetComponent<BoxCollider>().enabled = false;
			} else {
				goTmp.transform.FindChild("Alice").gameObject.GetComponent<BoxCollider>().enabled = true;
			}
		}

		// From state 8 on, the method reschedules itself with a fresh interval between the min and
		// max whether or not it spawned, so it keeps polling for the next free slot.
		if(gsMng.getPPTutorial() >= 8){
			GameSettingMng.fGenetateMonstarInterval = UnityEngine.Random.Range (GameSettingMng.fGenetateMonstarIntervalMin, GameSettingMng.fGenetateMonstarIntervalMax);
			// goMonstar is the prefab, not the spawned clone, so this changes the template that
			// later spawns copy; it is still null when no monster has been spawned yet.
			if(goMonstar != null) goMonstar.transform.FindChild("Alice").gameObject.GetComponent<BoxCollider>().enabled = true;
			Invoke("generateMonstar", GameSettingMng.fGenetateMonstarInterval);
		}

	}

	/// <summary>
	/// 強制終了後の起動時に表示を復活させるためのLvを保存するためのメソッド
	/// </summary>
	public void ppSaveMobLv(){
		//配列に４つ以上入ってた場合は削除する
		if(appearMobLv.Count == 4){
			// Drops the oldest level once four are held, so the list works as a four-slot queue;
			// for example, [2, 3, 1, 4] plus level 5 becomes [3, 1, 4, 5].
			appearMobLv.Remove(appearMobLv[0]);
		}
		
		appearMobLv.Add(GameSettingMng.iMonstarLv);
		
		//リストの数によって使い方を変更
		switch (appearMobLv.Count){
		case 1:
			PlayerPrefs.SetInt ("mobNo0", appearMobLv[0]);
			break;
		case 2:
			PlayerPrefs.SetInt ("mobNo0", appearMobLv[0]);
			PlayerPrefs.SetInt ("mobNo1", appearMobLv[1]);
			break;
		case 3:
			PlayerPrefs.SetInt ("mobNo0", appearMobLv[0]);
			PlayerPrefs.SetInt ("mobNo1", appearMobLv[1]);
			PlayerPrefs.SetInt ("mobNo2", appearMobLv[2]);
			break;
		case 4:
			PlayerPrefs.SetInt ("mobNo0", appearMobLv[0]);
			PlayerPrefs.SetInt ("mobNo1", appearMobLv[1]);
			PlayerPrefs.SetInt ("mobNo2", appearMobLv[2]);
			PlayerPrefs.SetInt ("mobNo3", appearMobLv[3]);
			break;
		}
	}
	// 商品を生成する
	public void generateProduct(){
		// 商品1
		generateProductFor(GameSettingMng.iProduct01Max,(int)GameSettingMng.dItemProductHave01, goLvProducts[0], goParrentProductObjs[0]);
		// 商品2
		generateProductFor(GameSettingMng.iProduct02Max,(int)GameSettingMng.dItemProductHave02, goLvProducts[1], goParrentProductObjs[1]);
		// 商品3
		generateProductFor(GameSettingMng.iProduct03Max,(int)GameSettingMng.dItemProductHave03, goLvProducts[2], goParrentProductObjs[2]);
		// 商品4
		generateProductFor(GameSettingMng.iProduct04Max,(int)GameSettingMng.dItemProductHave04, goLvProducts[3], goParrentProductObjs[3]);
		// 商品5
		generateProductFor(GameSettingMng.iProduct05Max,(int)GameSettingMng.dItemProductHave05, goLvProducts[4], goParrentProductObjs[4]);
		// 商品6
		generateProductFor(GameSettingMng.iProduct06Max,(int)GameSettingMng.dItemProductHave06, goLvProducts[5], goParrentProductObjs[5]);
		// 商品7
		generateProductFor(GameSettingMng.iProduct07Max,(int)GameSettingMng.dItemProductHave07, goLvProducts[6], goParrentProductObjs[6]);
		// 商品8
		generateProductFor(GameSettingMng.iProduct08Max,(int)GameSettingMng.dItemProductHave08, goLvProducts[7], goParrentProductObjs[7]);
		// 商品9
		generateProductFor(GameSettingMng.iProduct09Max,(int)GameSettingMng.dItemProductHave09, goLvProducts[8], goParrentProductObjs[8]);
		// 商品10
		generateProductFor(GameSettingMng.iProduct10Max,(int)GameSettingMng.dItemProductHave10, goLvProducts[9], goParrentProductObjs[9]);
		
	}

	/// <summary>
	/// 商品を実際に呼び出し、再配置を行うメソッド
	/// </summary>
	/// <param name="maxProductNo">その商品の最大数</param>
	/// <param name="haveProductNo">その商品の保有数</param>
	/// <param name="renerateObj">生成するオブジェクト</param>
	/// <param name="parrentObj">生成先の親オブジェクト</param>
	private void generateProductFor(int maxProductNo, int haveProductNo, GameObject renerateObj, GameObject parrentObj){
		// Owned counts arrive cast from double, so any fraction is dropped; zero owned spawns
		// nothing.
		if(haveProductNo == 0){
			//０の時は表示不要
			return;
		} 

		// Both branches spawn the smaller of owned and maximum, so 12 owned with a maximum of 10
		// shows 10; the branches differ only in the loop bound.
		if(maxProductNo >= haveProductNo){
			for(int i = 1; i <= haveProductNo; i++){
				// 商品X 1の場合はchildProductを使用する
				if(renerateObj == goLvProducts[2] && i == 1){
					goProduct = goLvProducts[2];
				}else if(renerateObj == goLvProducts[2] && i != 1){
					goProduct = goLvProducts[10];
				}else{
					goProduct = renerateObj;
				}
				
				// Set before the position helpers run, because pro4posChange and pro7posChange
				// parent into this field.
				goParrentProductObj = parrentObj;

				GameObject goTmp = MyMethod.setInstantiate(ref goProduct);
				// 商品4　特殊ポジション数値調整
				if(renerateObj == goLvProducts[3]){
					pro4posChange(i, goTmp);
				// 商品7　特殊ポジション数値調整
				}else if(renerateObj == goLvProducts[6]){
					pro7posChange(i, goTmp);
				}else {
					MyMethod.setParrent(ref goTmp, ref goParrentProductObj, Vector3.one, Vector3.zero, "Under");
				}
			}
		}else{
			for(int i = 1; i <= maxProductNo; i++){
				// 1の場合はchildProductを使用する
				if(renerateObj == goLvProducts[2] && i == 1){
					goProduct = goLvProducts[2];
				}else if(renerateObj == goLvProducts[2] && i != 1){
					goProduct = goLvProducts[10];
				}else{
					goProduct = renerateObj;
				}
				
				goParrentProductObj = parrentObj;

				GameObject goTmp = MyMethod.setInstantiate(ref goProduct);
				if(renerateObj == goLvProducts[3]){
					pro4posChange(i, goTmp);
				}
				else if(renerateObj == goLvProducts[6]){
					pro7posChange(i, goTmp);
				}else {
					MyMethod.setParrent(ref goTmp, ref goParrentProductObj, Vector3.one, Vector3.zero, "Under");
				}
			}
		}
	}
	
	/// <summary>
	/// 商品4のポジション指定
	/// </summary>
	/// <param name="no">商品の座標を切り替えるため</param>
	/// <param name="obj">中身のオブジェクト</param>
	private void pro4posChange(int no, GameObject obj){
		// 商品4　音符 落下スピードでバリエーションを付ける
		int iRandamPosition = UnityEngine.Random.Range(3, 8);
		// One random whole duration from 3 to 7 seconds, since the int Range excludes 8, drives
		// both tweens on the Mous child so movement and fade stay in step.
		obj.transform.FindChild ("Mous").gameObject.GetComponent<TweenPosition>().duration = iRandamPosition;
		obj.transform.FindChild ("Mous").gameObject.GetComponent<TweenAlpha>().duration = iRandamPosition;
		// Odd copy numbers sit on a lower row and even ones on a higher row with widget depth 40,
		// stepping left to right across the parent. Copy 11 or above keeps the previous tmpPos.
		switch(no){
		case 1:
			tmpPos = new Vector3(-252.34f, -2.7f, 0);
			break;
		case 2:
			tmpPos = new Vector3(-197.9f, 22.9f, 0);
			obj.GetComponent<UIWidget>().depth = 40;
			break;
		case 3:
			tmpPos = new Vector3(-137.5f, -2.7f, 0);
			break;
		case 4:
			tmpPos = new Vector3(-81.8f, 22.9f, 0);
			obj.GetComponent<UIWidget>().depth = 40;
			break;
		case 5:
			tmpPos = new Vector3(-21.7f, -2.7f, 0);
			break;
		case 6:
			tmpPos = new Vector3(34.7f, 22.9f, 0);
			obj.GetComponent<UIWidget>().depth = 40;
			break;
		case 7:
			tmpPos = new Vector3(95.1f, -2.7f, 0);
			break;
		case 8:
			tmpPos = new Vector3(148.8f, 22.9f, 0);
			obj.GetComponent<UIWidget>().depth = 40;
			break;
		case 9:
			tmpPos = new Vector3(209.5f, -2.7f, 0);
			break;
		case 10:
			tmpPos = new Vector3(266.1f, 22.9f, 0);
			obj.GetComponent<UIWidget>().depth = 40;
			break;
		}

		MyMethod.setParrent(ref obj, ref goParrentProductObj, Vector3.one, tmpPos, "Under");
	}
	
	/// <summary>
	/// 商品7のポジション指定
	/// </summary>
	/// <param name="no">商品の座標を切り替えるため</param>
	/// <param name="obj">中身のオブジェクト</param>
	private void pro7posChange(int no, GameObject obj){
		// 商品7　きらめき スピードでバリエーションを付ける
		int r = UnityEngine.Random.Range(1, 5);
		// A frame rate from 1 to 4, since the int Range excludes 5, so copies sparkle at different
		// speeds. The slots follow the same pattern as pro4posChange, but with a lower bottom row.
		obj.GetComponent<UISpriteAnimation>().framesPerSecond = r;
		switch(no){
		case 1:
			tmpPos = new Vector3(-252.34f, -18.13f, 0);
			break;
		case 2:
			tmpPos = new Vector3(-197.9f, 22.9f, 0);
			obj.GetComponent<UIWidget>().depth = 40;
			break;
		case 3:
			tmpPos = new Vector3(-137.5f, -18.13f, 0);
			break;
		case 4:
			tmpPos = new Vector3(-81.8f, 22.9f, 0);
			obj.GetComponent<UIWidget>().depth = 40;
			break;
		case 5:
			tmpPos = new Vector3(-21.7f, -18.13f, 0);
			break;
		case 6:
			tmpPos = new Vector3(34.7f, 22.9f, 0);
			obj.GetComponent<UIWidget>().depth = 40;
			break;
		case 7:
			tmpPos = new Vector3(95.1f, -18.13f, 0);
			break;
		case 8:
			tmpPos = new Vector3(148.8f, 22.9f, 0);
			obj.GetComponent<UIWidget>().depth = 40;
			break;
		case 9:
			tmpPos = new Vector3(209.5f, -18.13f, 0);
			break;
		case 10:
			tmpPos = new Vector3(266.1f, 22.9f, 0);
			obj.GetComponent<UIWidget>().depth = 40;
			break;
		}
		
		MyMethod.setParrent(ref obj, ref goParrentProductObj, Vector3.one, tmpPos, "Under");
	}

	/// <summary>
	/// 商品購入時に生成するメソッド
	/// </summary>
	/// <param name="productType">どの商品かを見分ける</param>
	public void generateProductForBuy(string productType){
		// Maps Product01 to Product10 onto indices 0 to 9 of the settings, prefabs and parents;
		// other names do nothing. The owned count is read at call time.
		switch(productType){
		case "Product01":
			generateProductForBuyFor(GameSettingMng.iProduct01Max, (int)GameSettingMng.dItemProductHave01, goLvProducts[0], goParrentProductObjs[0]);
			break;
		case "Product02":
			generateProductForBuyFor(GameSettingMng.iProduct02Max, (int)GameSettingMng.dItemProductHave02, goLvProducts[1], goParrentProductObjs[1]);
			break;
		case "Product03":
			generateProductForBuyFor(GameSettingMng.iProduct03Max, (int)GameSettingMng.dItemProductHave03, goLvProducts[2], goParrentProductObjs[2]);
			break;
		case "Product04":
			generateProductForBuyFor(GameSettingMng.iProduct04Max, (int)GameSettingMng.dItemProductHave04, goLvProducts[3], goParrentProductObjs[3]);
			break;
		case "Product05":
			generateProductForBuyFor(GameSettingMng.iProduct05Max, (int)GameSettingMng.dItemProductHave05, goLvProducts[4], goParrentProductObjs[4]);
			break;
		case "Product06":
			generateProductForBuyFor(GameSettingMng.iProduct06Max, (int)GameSettingMng.dItemProductHave06, goLvProducts[5], goParrentProductObjs[5]);
			break;
		case "Product07":
			generateProductForBuyFor(GameSettingMng.iProduct07Max, (int)GameSettingMng.dItemProductHave07, goLvProducts[6], goParrentProductObjs[6]);
			break;
		case "Product08":
			generateProductForBuyFor(GameSettingMng.iProduct08Max, (int)GameSettingMng.dItemProductHave08, goLvProducts[7], goParrentProductObjs[7]);
			break;
		case "Product09":
			generateProductForBuyFor(GameSettingMng.iProduct09Max, (int)GameSettingMng.dItemProductHave09, goLvProducts[8], goParrentProductObjs[8]);
			break;
		case "Product10":
			generateProductForBuyFor(GameSettingMng.iProduct10Max, (int)GameSettingMng.dItemProductHave10, goLvProducts[9], goParrentProductObjs[9]);
			break;
		}
	}
	
	/// <summary>
	/// 商品購入時に生成するメソッド
	/// </summary>
	/// <param name="maxProductNo">今あるその商品の最大数</param>
	/// <param name="haveProductNo">その商品の保有数</param>
	/// <param name="generateObj">生成するオブジェクト</param>
	/// <param name="parrentObj">生成位置のバリエーション</param>
	public void generateProductForBuyFor(int maxProductNo, int haveProductNo, GameObject generateObj, GameObject parrentObj){
		// The new copy's index is haveProductNo, so this assumes the owned count was already
		// raised to include the bought item; no copy is made past the maximum.
		if(maxProductNo >= haveProductNo){
			// 商品X 1の場合はchildProductを使用する
			if(generateObj == goLvProducts[2] && haveProductNo == 1){
				goProduct = goLvProducts[2];
			}else if(generateObj == goLvProducts[2] && haveProductNo != 1){
				goProduct = goLvProducts[10];
			}else {
				goProduct = generateObj;
			}
			goParrentProductObj = parrentObj;

			GameObject goTmp = MyMethod.setInstantiate(ref goProduct);
			// 商品4　特殊ポジション数値調整
			if(generateObj == goLvProducts[3]){
				// haveProductNo doubles as the slot number, so buying the third copy of product 4
				// places it in slot 3.
				pro4posChange(haveProductNo, goTmp);
			}else if(generateObj == goLvProducts[6]){
				pro7posChange(haveProductNo, goTmp);
			}else {
				MyMethod.setParrent(ref goTmp, ref goParrentProductObj, Vector3.one, Vector3.zero, "Under");
			}
		}else{
			return;
		}
	}

	/// <summary>
	/// モンスターアイコンをチカチカさせる
	/// </summary>
	private void switchMonstarIcon(){
		// Mirrors bActMonstar onto the icon, then reschedules itself one second later, so after
		// Start it runs for the life of the component.
		if(GameSettingMng.bActMonstar){
			goActMonstarIcon.SetActive(true);
		} else if(!GameSettingMng.bActMonstar){
				goActMonstarIcon.SetActive(false);
			} 
		Invoke("switchMonstarIcon", 1f);
	}
	
	
}
