using UnityEngine;
using System;
namespace MyLibrary {
/// <summary>
/// 9-JA:メソッドの宣言
/// publicのみとstaticのみです。
/// publicの場合、インスタンス化が必要です。
/// staticの場合、クラス名.メソッド名で呼び出します。
/// </summary>

///  <summary> 
///  9-IB 01:スクリプトファイル名と同じクラス名
///  9-IB 02:クラス継承はMonoBehaviour
///  </summary> 
public class MyMethod : MonoBehaviour {
	///  <summary> 
	///  9-EA:matfの切り上げ.切り捨てについて
	///  </summary> 
	public static double ToHalfAdjust(double dValue, int iDigits) {
		// Rounds half away from zero: with 0 digits, 1.5 gives 2 and -1.5 gives -2. A negative
		// iDigits rounds to tens and above.
		double iCoefficient = Math.Pow(10, iDigits);
		return dValue > 0.0 ?
				 Math.Floor((dValue * iCoefficient) + 0.5) / iCoefficient :
				 Math.Ceiling((dValue * iCoefficient) - 0.5) / iCoefficient;
	} //MF1 END

	///  <summary> 
	///  9-HA 01:オブジェクトのscaleの設定
	///  </summary> 
	public static void setLocalScale(ref GameObject goObj, Vector3 v3Scale) {
		goObj.transform.localScale = v3Scale;
	} //MF1 END.

	///  <summary> 
	///  9-HA 02:オブジェクトのpositionの設定
	///  </summary> 
	public static void setLocalPosition(ref GameObject goObj, Vector3 v3Pos) {
		goObj.transform.localPosition = v3Pos;
	} //MF2 END.

	///  <summary> 
	///  9-HA 03:オブジェクトのrotationの設定
	///  </summary> 
	public static void setLocalRotate(ref GameObject goObj, Vector3 v3Rotate) {
		goObj.transform.localRotation = Quaternion.Euler(v3Rotate);
	} //MF3 END

	///  <summary> 
	///  9-HA 04:オブジェクトのpositionの移動時間の合計
	///  </summary> 
	public static float getTwpDurationTime(float fXStartPos, float fXEndPos, float fYStartPos, float fYEndPos, float fBaseTime) {
		float fTotalDistance = 0f;
		float fTotalMoveTime = 0f;
		//補足：Yの距離を計算
		if(fYStartPos < fYEndPos) {
			fTotalDistance += fYEndPos - fYStartPos;
		}else {
			fTotalDistance += fYStartPos - fYEndPos;
		} //IF1 END
		//補足：Xの距離を計算
		if(fXStartPos < fXEndPos) {
			fTotalDistance += fXEndPos - fXStartPos;
		}else {
			fTotalDistance += fXStartPos - fXEndPos;
		} //IF1 END
		// Distance is the X gap plus the Y gap, rounded to a whole number first: gaps 3.4 and 1.3
		// give 5, so the result is 5 * fBaseTime.
		fTotalDistance = Mathf.RoundToInt(fTotalDistance);
		fTotalMoveTime = fTotalDistance * fBaseTime;
		return fTotalMoveTime;
	} //MF4 END

	///  <summary> 
	///  9-HA 05:親子関係の設定
	///  0:goChild
	///  1:goParrent
	///  2:Vector3 v3Scale
	///  3:Vector3 v3Position
	///  4:string strAdjustType
	///  </summary> 
	public static void setParrent(ref GameObject goChild, ref GameObject goParrent, Vector3 v3Scale, Vector3 v3Pos, string strAdjustType) {
		setParrentExec (ref goChild, ref goParrent, v3Scale, v3Pos, strAdjustType);
	} //MF5 END.

	///  <summary> 
	///  9-HA 06:親子関係の設定（上記MF5のオーバーロード）
	///  0:goChild
	///  1:goParrent
	///  2:Vector3 v3Scale
	///  3:Vector3 v3Position
	///  4:string strAdjustType
	///  </summary> 
	public static void setParrent(ref GameObject goChild, ref GameObject goParrent, string strAdjustType) {
		// Local position is read before reparenting and set back after it, so the child keeps its
		// local coordinates; scale resets to one.
		setParrentExec (ref goChild, ref goParrent, Vector3.one, goChild.transform.localPosition, strAdjustType);
	} //MF5 END.

	///  <summary> 
	///  9-HA 08:親子関係の設定の実行メソッド
	///  0:goChild
	///  1:goParrent
	///  2:Vector3 v3Scale
	///  3:Vector3 v3Position
	///  4:string strAdjustType
	///  </summary> 
	public static void setParrentExec(
			ref GameObject goChild,
			ref GameObject goParrent,
			Vector3 v3Scale,
			Vector3 v3Pos,
			string strAdjustType) {
		// Assigning parent keeps the world transform and changes the local values, so scale and
		// position must be set after this line.
		goChild.transform.parent	= goParrent.transform;
		setLocalScale(ref goChild, v3Scale);
		setLocalPosition(ref goChild, v3Pos);
	}	//MF8 END.

	///  <summary> 
	///  9-HA 09:Prefabのインスタンシェート「goPrebfabの中身はオーバーロードで２つあります」
	///  </summary> 
	public static GameObject setInstantiate(ref GameObject goPrefab) {
		return Instantiate(goPrefab) as GameObject;
	} //MF9 END.

	///  <summary> 
	///  9-HA 10:Prefabのインスタンシェート「Prefabのパスを文字列でobject化します。おそらく使わない方がいいです」
	///  </summary> 
	public static GameObject setInstantiate(string strPrefabPath) {
		// If no asset exists at the path under a Resources folder, Load returns null and
		// Instantiate throws.
		return Instantiate(Resources.Load(strPrefabPath)) as GameObject;
	} //MF10 END.

	///  <summary> 
	///  9-HA 11:ボタンマネージャーのイベント登録
	///  0:goTarget
	///  1:strFuncName
	///  2:BtnTarget
	///  3:strArrArg
	///  4:bWait
	///  </summary> 
	public static void setBm(ref GameObject goTarget, 
														string strFuncName, 
														MyDataType.EnumBtnTarget BtnTarget = MyDataType.EnumBtnTarget.MainPanel, 
														string[] strArrArg = null, 
														bool bWait = false) {
		setBmExec(ref goTarget, ref strFuncName, ref BtnTarget, ref strArrArg, ref bWait);
	} //MF11 END.

	///  <summary> 
	///  9-HA 12:ボタンマネージャーのイベント登録の実行「内部処理」
	///  0:goTarget
	///  1:strFuncName
	///  2:BtnTarget
	///  3:strArrArg
	///  4:bWait
	///  </summary> 
	public static void setBmExec(ref GameObject goTarget, 
														ref string strFuncName, 
														ref MyDataType.EnumBtnTarget BtnTarget, 
														ref string[] strArrArg,
														ref bool bWait) {
		if (strFuncName == null) {
			return;
		} //IF1 END
		BtnMng bm = goTarget.GetComponent<BtnMng>();
		bm.strFuncName = strFuncName;
		bm.BtnTarget = BtnTarget;
		//NOTE:引数をセットしたい場合
		if (strArrArg != null) {
			bm.strArrArg = strArrArg;
		} //IF2 END
		bm.bWait = bWait;
		bm = null;
		// Clearing the ref parameters writes back to the caller's variables; through setBm only
		// its own copies are cleared.
		strFuncName = null;
		strArrArg = null;
		bWait = false;
	} //MF12 END.

	///  <summary> 
	///  9-HA 13:オブジェクトを削除
	///  </summary> 
	public static void setDestroyTag(string strArg) {
		// An undefined tag throws; no matches gives an empty array.
		GameObject[] goMarges = GameObject.FindGameObjectsWithTag(strArg);
		for (int i = 0; i < goMarges.Length; i++) {
			Destroy(goMarges[i]);
		} //FOR1 END.
	} //MF13 END
} //C1 END
}
