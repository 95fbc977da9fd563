/*
 * Shows a three-page tutorial popup that starts on Tutorial_08 and moves one page per tapOk. The
 * second tap shows Tutorial_10, repoints the OK button's BtnMng at the manager's closeTutoPopUp
 * with tuto8, and raises both GameSettingMng mob counters by 1500.
 */
using UnityEngine;

public class Tutorial08 : MonoBehaviour {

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
		uisObj.spriteName	= "Tutorial_08";
		btm				= goOkBtn.GetComponent<BtnMng>();
	}


	/////////////////////////////////////////////////
	//				tap action
	/////////////////////////////////////////////////

	void tapOk(){
		// Taps after the second match no case and change nothing.
		iTapNo++;

		switch(iTapNo){
			case 1:
				uisObj.spriteName	= "Tutorial_09";
			break;
			case 2:
				uisObj.spriteName	= "Tutorial_10";
				btm.BtnTarget	= MyLibrary.MyDataType.EnumBtnTarget.Manager;		// ボタン押されたら飛ぶ先
				btm.strFuncName	= "closeTutoPopUp";							// 関数名
				btm.strArrArg	= new string[]{"tuto8"};
				GameSettingMng.uGenerateMobNo	+= 1500;
				GameSettingMng.uGenerateMobNoAll+= 1500;
			break;
		}
	}
}
