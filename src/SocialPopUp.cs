/*
 * Handles the share pop-up's Line and Twitter buttons. Each one sets the pre-bonus flag in
 * GameDataMng, waits one second and opens the matching URL. It then asks the footer's ButtonMng to
 * pop up home and destroys this pop-up.
 */
using UnityEngine;
using System.Collections;

public class SocialPopUp : MonoBehaviour {
	GameObject goCloseBtn;
	GameObject goUIRoot;
	GamePlayMng gpMng;
	GameObject goFooter;

	void Awake(){
		goCloseBtn	= gameObject.transform.FindChild("PopUpBg/CloseBtn").gameObject;
		goUIRoot	= GameObject.Find ("UI Root");
		gpMng		= goUIRoot.GetComponent<GamePlayMng>();
		goFooter	= goUIRoot.transform.FindChild("UI/Footer").gameObject;
	}

	void closeThisObj(){
		Destroy(gameObject);
	}

	IEnumerator waitForURL( string SNStype ){

		yield return new WaitForSeconds(1.0f);

		// Any type other than Line opens the Twitter URL.
		if( SNStype == "Line" ){
			Application.OpenURL(GameSettingMng.AndroidLineUrl);
		}else{
			Application.OpenURL(GameSettingMng.AndroidTwitterUrl);
		}

		goFooter.GetComponent<ButtonMng>().popupObj(new string[]{"home"});

		closeThisObj();

	}

	public void callLine(){
		Debug.Log ("callLine");
		goUIRoot.GetComponent<GameDataMng>().setPreBonusFlg(true);
		StartCoroutine("waitForURL","Line");
	}

	public void callTwitter(){
		Debug.Log ("callTwitter");
		goUIRoot.GetComponent<GameDataMng>().setPreBonusFlg(true);
		StartCoroutine("waitForURL","Twitter");
	}
}
