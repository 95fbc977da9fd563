/*
 * Shows a two-page tutorial popup. Awake shows Tutorial_05 and caches the OK button's BtnMng. The
 * first tapOk swaps the page to Tutorial_06 and repoints that button at the manager's
 * closeTutoPopUp with the argument tuto5.
 */
using UnityEngine;

public class Tutorial05 : MonoBehaviour {

	/////////////////////////////////////////////////
	//				private var
	/////////////////////////////////////////////////
	private GameObject	goOkBtn			= null;
	private UISprite	uisObj			= null;
	private int			iTapNo			= 0;
	private BtnMng		btm;


	/////////////////////////////////////////////////
	//				MonoBehaviour
	/////////////////////////////////////////////////

//	生成時処理

	void Awake(){
		goOkBtn			= transform.FindChild("OkBtn").gameObject;
		uisObj			= transform.FindChild("Illust").gameObject.GetComponent<UISprite>();
		uisObj.spriteName	= "Tutorial_05";
		btm				= goOkBtn.GetComponent<BtnMng>();
	}


	/////////////////////////////////////////////////
	//				tap action
	/////////////////////////////////////////////////

	void tapOk(){
		// Only the first call does anything; it also raises both GameSettingMng mob counters by
		// 100, and later calls only increment iTapNo.
		iTapNo++;
		if(iTapNo == 1){
			uisObj.spriteName	= "Tutorial_06";
			btm.BtnTarget	= MyLibrary.MyDataType.EnumBtnTarget.Manager;	// ボタン押されたら飛ぶ先
			btm.strFuncName	= "closeTutoPopUp";						// 関数名
			btm.strArrArg	= new string[]{"tuto5"};
			GameSettingMng.uGenerateMobNo	+= 100;
			GameSettingMng.uGenerateMobNoAll+= 100;
		}
	}
}
