/*
 * Fills a popup with an item's picture, name and details, and in the same call acts on the item.
 * Opening a product buys it if the mouse count allows it; opening an exit or an upgrade takes it
 * once its unlock state and requirement are met. labelChange picks the branch by key prefix, and
 * settingValue fetches every numbered value from GameSettingMng by reflection. Item state lives in
 * PlayerPrefs under the item's key: 0 or missing, 1 usable, 2 taken. Changes are pushed to the
 * shop, the per-second label and other scene objects found by name.
 */
using UnityEngine;

/// <summary>
/// アイテムのポップアップ（PopUpのプレハブ）
/// 商品（ProductNN）、出口（ItemExit0N）、強化アイテム（ItemStrengthProductNN_0K）、
/// 退治アイテム（MonsDfeatItemBox0N）の絵と名前と説明を出し、
/// 商品は買い、使える出口と強化アイテムは手に入れる
/// </summary>
public class ItemPopUp : MonoBehaviour {

	private UISprite	uisItem;
	private UILabel		uilName;
	private UILabel		uilDetail;
	private GameObject	goUIRoot;
	private GamePlayMng	gpMng;
	private GameStatusMng gsMng;

	/// <summary>
	/// Looks up the children and the UI Root by name once; if any of them is missing, these lines
	/// fail with a null reference.
	/// </summary>
	void Awake(){
		uisItem		= transform.FindChild("Item").gameObject.GetComponent<UISprite>();
		uilName		= transform.FindChild("NameLabel").gameObject.GetComponent<UILabel>();
		uilDetail	= transform.FindChild("DetailLabel").gameObject.GetComponent<UILabel>();
		goUIRoot	= GameObject.Find("UI Root");
		gpMng		= goUIRoot.GetComponent<GamePlayMng>();
		gsMng		= goUIRoot.GetComponent<GameStatusMng>();
	}

	/// <summary>
	/// アイテムの内容をポップアップに出す
	/// </summary>
	/// <param name="itemName">PlayerPrefsのキー名</param>
	public void labelChange(string itemName){
		// The prefix tests run in this order, and any key that matches none of them, not only a
		// MonsDfeatItemBox name, falls to the last branch.
		if(itemName.StartsWith("Product")){
			string strNo	= itemName.Substring("Product".Length, 2);
			uisItem.spriteName	= itemName;
			uilName.text		= productName(strNo);
			uilDetail.text		= "1つで1秒に" + Label.WithComma(settingValue<double>("dAddFixSecoundMobProLv" + strNo)) + "匹増える\n"
								+ "値段：" + Label.WithComma(settingValue<ulong>("u" + itemName + "Price")) + "匹";
			buyProduct(itemName, strNo);
		}else if(itemName.StartsWith("ItemExit")){
			string strNo	= itemName.Substring("ItemExit".Length, 2);
			uisItem.spriteName	= "item_exit" + strNo;
			uilName.text		= "ものみの穴Lv" + int.Parse(strNo);
			uilDetail.text		= "1タップで" + Label.WithComma((ulong)settingValue<double>("dAddTapMobExLv" + strNo)) + "匹増える\n"
								+ Label.WithComma(settingValue<ulong>("uOpenTapExit" + strNo)) + "回タップすると使える";
			getExit(itemName, strNo);
		}else if(itemName.StartsWith("ItemStrengthProduct")){
			string strNo	= itemName.Substring("ItemStrengthProduct".Length, 2);
			// For ItemStrengthProduct03_02 the number is 03 and the step is 2, giving the sprite
			// item03_2.
			int iStep		= int.Parse(itemName.Substring(itemName.Length - 2));
			uisItem.spriteName	= "item" + strNo + "_" + iStep;
			uilName.text		= productName(strNo) + "の強化" + iStep;
			uilDetail.text		= productName(strNo) + "で増える数が2倍になる"
								+ (iStep == 1 ? "" : "\n" + settingValue<double>("dItemProductHaveUnLock" + strNo + "_" + iStep) + "つ持つと使える");
			getStrength(itemName, strNo, iStep);
		}else{
			string strNo	= itemName.Substring(itemName.Length - 2);
			uisItem.spriteName	= "item_Attack" + strNo;
			uilName.text		= "モンスター退治アイテム" + int.Parse(strNo);
			uilDetail.text		= "モンスターからねずみを守る";
		}
	}

	/// <summary>
	/// 商品を買う：ねずみが足りれば値段を払い、所持数を1つ増やして保存し、部屋に商品を出す
	/// 初めての商品は部屋を開くストーリーを出し、所持数が強化アイテムの数になれば新着にする
	/// </summary>
	private void buyProduct(string itemName, string strNo){
		// When the count is short, nothing changes and only a message is added.
		ulong uPrice = settingValue<ulong>("u" + itemName + "Price");
		if(GameSettingMng.uGenerateMobNo < uPrice){
			uilDetail.text += "\nネズミが足りません";
			return;
		}
		GameSettingMng.uGenerateMobNo -= uPrice;
		// The count is incremented through reflection, so one path serves all ten products.
		System.Reflection.FieldInfo fiHave = typeof(GameSettingMng).GetField("dItemProductHave" + strNo);
		double dHave = (double)fiHave.GetValue(null) + 1;
		fiHave.SetValue(null, dHave);
		PlayerPrefs.SetInt("ItemProductHave" + strNo, (int)dHave);
		// 所持数を増やしてから生成する
		gpMng.generateProductForBuy(itemName);
		// モンスターのLvの上限を変える
		GameDataMng.saveDataRead();
		uilDetail.text += "\n購入しました（" + (int)dHave + "つ目）";

		// 初めての商品：部屋のロックを開くストーリー
		if(PlayerPrefs.GetInt("Item" + itemName) == 0){
			PlayerPrefs.SetInt("Item" + itemName, 1);
			for(int i = 1; i <= 3; i++){
				PlayerPrefs.SetInt("ItemStrengthProduct" + strNo + "_" + i.ToString("00"), 1);
			}
			if(gsMng.getPPTutorial() == 1){
				gsMng.setPPTutorial(2);
				gpMng.closeTutoArrow();
			}
			goUIRoot.SendMessage("setFadeInOut");
			gpMng.setStory(itemName);
		}
		// 強化アイテムの2つ目、3つ目が開く
		for(int i = 2; i <= 3; i++){
			string strKey = "ItemProductHaveUnLockScreen" + strNo + "_" + i;
			if(dHave >= settingValue<double>("dItemProductHaveUnLock" + strNo + "_" + i) && PlayerPrefs.GetInt(strKey) != 1){
				PlayerPrefs.SetInt(strKey, 1);
				typeof(GameSettingMng).GetField("bProduct" + strNo + "NewIconFlg").SetValue(null, true);
				gpMng.newItemIconProChange(true);
			}
		}
		labelRefresh();
	}

	/// <summary>
	/// 出口を手に入れる：使える状態（1）でタップ回数が足りていれば2にし、次の出口を1にする
	/// </summary>
	private void getExit(string itemName, string strNo){
		int iLv = int.Parse(strNo);
		// Needs state 1 and enough total taps, such as 1000 for ItemExit03; taking the exit sets
		// its state to 2.
		if(PlayerPrefs.GetInt(itemName) != 1 || GameSettingMng.uTapNoHis < settingValue<ulong>("uOpenTapExit" + strNo)){
			return;
		}
		PlayerPrefs.SetInt(itemName, 2);
		// Exit 05 is the last, so it opens no successor.
		if(iLv < 5){
			PlayerPrefs.SetInt("ItemExit" + (iLv + 1).ToString("00"), 1);
		}
		// The double value is cast to ulong, giving 5 for Lv02.
		GameSettingMng.uAddTapMob = (ulong)settingValue<double>("dAddTapMobExLv" + strNo);
		GameSettingMng.iNowExitItem = iLv;
		GameObject.Find("Exit").GetComponent<Exit>().changeExit(iLv);
		gpMng.setMainBg();
		GameObject.Find("Attic").SendMessage("changeAtticNow");
		uilDetail.text += "\n手に入れた！";
		shopRefresh();
	}

	/// <summary>
	/// 強化アイテムを手に入れる：使える状態（1）で、2つ目と3つ目は商品の所持数が足りていれば2にする
	/// </summary>
	private void getStrength(string itemName, string strNo, int iStep){
		if(PlayerPrefs.GetInt(itemName) != 1){
			return;
		}
		// Step 1 needs only state 1; steps 2 and 3 also need the held count.
		if(iStep != 1 && settingValue<double>("dItemProductHave" + strNo) < settingValue<double>("dItemProductHaveUnLock" + strNo + "_" + iStep)){
			return;
		}
		PlayerPrefs.SetInt(itemName, 2);
		uilDetail.text += "\n手に入れた！";
		labelRefresh();
		shopRefresh();
	}

	/// <summary>
	/// 商品のラベルと1秒の数のラベルを変更する
	/// </summary>
	private void labelRefresh(){
		GameObject.Find("DruggableGame").GetComponent<GameShop>().labelChange();
		GameObject.Find("Label_NowMobAdd").GetComponent<Label>().dispAddSecoundMob();
	}

	/// <summary>
	/// ショップが開いていればボタンの表示を変更する
	/// </summary>
	private void shopRefresh(){
		// GameObject.Find returns null when the shop is not active in the scene, and the refresh
		// is then skipped.
		GameObject goShop = GameObject.Find("DruggableShop");
		if(goShop != null){
			goShop.GetComponent<Shop>().setBtnObj();
		}
	}

	/// <summary>
	/// ポップアップを閉じる
	/// </summary>
	private void closePopUp(){
		Destroy(gameObject);
	}

	private string productName(string strNo){
		return settingValue<string>("sProduct" + strNo + "Name");
	}

	/// <summary>
	/// 番号つきの設定値をGameSettingMngから取得する
	/// </summary>
	private static T settingValue<T>(string fieldName){
		// The cast unboxes, so T must be the field's exact type. Reading a double field as ulong
		// throws, which is why exit tap amounts are read as double and then cast.
		return (T)typeof(GameSettingMng).GetField(fieldName).GetValue(null);
	}
}
