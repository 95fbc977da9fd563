using UnityEngine;
using System.Collections;

/// <summary>
/// 現在のアイテムウィンドウのスクリプト
/// </summary>
public class GameShop : MonoBehaviour {

	/// <summary> popupItem()の処理のタイミング調整用の連打防止フラグ </summary>
	private bool rendaFlg = false;

	/// <summary> ポップアップの出力先</summary>
	private GameObject goParrentObj;

	private void Awake () {

		goParrentObj = GameObject.Find ("UI");

	}

	/// <summary>
	/// 非アクティブになるとコルーチンが止まるので、連打防止フラグを戻しておく
	/// </summary>
	private void OnDisable () {

		rendaFlg = false;

	}

	/// <summary>
	/// 最後に使用したアイテムを子クラスへ送る関数 連打防止フラグ付き
	/// </summary>
	/// <param name="itemName">Item name.</param>
	private void popupItem(string[] itemName){

		// Taps during the 0.2 second wait are ignored, so only one pop-up comes from a burst of
		// taps.
		if(!rendaFlg){
			
			rendaFlg = true;
			
			// Only the first name is used; an empty array throws here and leaves the flag set.
			string itemNameTmp = itemName[0];
			
			StartCoroutine("waitForPopUpItem", itemNameTmp);
		}

	}
	
	/// <summary>
	/// ショップウィンドウ内の値を変更する
	/// </summary>
	public void labelChange(){

		// Reaches every child with dispProduct, including inactive ones only if they handle it
		// when active.
		this.BroadcastMessage("dispProduct");

	}

	/// <summary>
	/// ポップアップ出すタイミング調整用
	/// </summary>
	/// <returns>The for pop up item.</returns>
	/// <param name="itemName">Item name.</param>
	private IEnumerator waitForPopUpItem(string itemName){

		yield return new WaitForSeconds(0.2f);

		GameObject goTmp = MyLibrary.MyMethod.setInstantiate("PopUp");
		
		MyLibrary.MyMethod.setParrent(ref goTmp, ref goParrentObj, Vector3.one, new Vector3(0, 0 , 0), "Under");

		goTmp.GetComponent<ItemPopUp>().labelChange(itemName);
		
		// Cleared only after the pop-up exists, so a failure above would keep pop-ups blocked.
		rendaFlg = false;

	}

}
