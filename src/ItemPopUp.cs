using UnityEngine;

/// <summary>
/// アイテムのポップアップ（PopUpのプレハブ）
/// 商品（ProductNN）、出口（ItemExit0N）、強化アイテム（ItemStrengthProductNN_0K）、
/// 退治アイテム（MonsDfeatItemBox0N）の絵と名前と説明を出す
/// </summary>
public class ItemPopUp : MonoBehaviour {

	private UISprite	uisItem;
	private UILabel		uilName;
	private UILabel		uilDetail;

	void Awake(){
		uisItem		= transform.FindChild("Item").gameObject.GetComponent<UISprite>();
		uilName		= transform.FindChild("NameLabel").gameObject.GetComponent<UILabel>();
		uilDetail	= transform.FindChild("DetailLabel").gameObject.GetComponent<UILabel>();
	}

	/// <summary>
	/// アイテムの内容をポップアップに出す
	/// </summary>
	/// <param name="itemName">PlayerPrefsのキー名</param>
	public void labelChange(string itemName){
		if(itemName.StartsWith("Product")){
			string strNo	= itemName.Substring("Product".Length, 2);
			uisItem.spriteName	= itemName;
			uilName.text		= productName(strNo);
			uilDetail.text		= "1つで1秒に" + Label.WithComma(settingValue<double>("dAddFixSecoundMobProLv" + strNo)) + "匹増える\n"
								+ "値段：" + Label.WithComma(settingValue<ulong>("u" + itemName + "Price")) + "匹";
		}else if(itemName.StartsWith("ItemExit")){
			string strNo	= itemName.Substring("ItemExit".Length, 2);
			uisItem.spriteName	= "item_exit" + strNo;
			uilName.text		= "ものみの穴Lv" + int.Parse(strNo);
			uilDetail.text		= "1タップで" + Label.WithComma((ulong)settingValue<double>("dAddTapMobExLv" + strNo)) + "匹増える\n"
								+ Label.WithComma(settingValue<ulong>("uOpenTapExit" + strNo)) + "回タップすると使える";
		}else if(itemName.StartsWith("ItemStrengthProduct")){
			string strNo	= itemName.Substring("ItemStrengthProduct".Length, 2);
			int iStep		= int.Parse(itemName.Substring(itemName.Length - 2));
			uisItem.spriteName	= "item" + strNo + "_" + iStep;
			uilName.text		= productName(strNo) + "の強化" + iStep;
			uilDetail.text		= productName(strNo) + "で増える数が2倍になる"
								+ (iStep == 1 ? "" : "\n" + settingValue<double>("dItemProductHaveUnLock" + strNo + "_" + iStep) + "つ持つと使える");
		}else{
			string strNo	= itemName.Substring(itemName.Length - 2);
			uisItem.spriteName	= "item_Attack" + strNo;
			uilName.text		= "モンスター退治アイテム" + int.Parse(strNo);
			uilDetail.text		= "モンスターからねずみを守る";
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
		return (T)typeof(GameSettingMng).GetField(fieldName).GetValue(null);
	}
}
