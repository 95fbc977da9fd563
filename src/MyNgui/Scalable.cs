/*
 * Works out how far edge-anchored UI objects must shift when the screen's aspect ratio differs
 * from a base ratio, then applies that shift. Callers set E_Direction, call getDiffPos to fill the
 * shared static fScalableDiffPos, and then call execAdjustPos for each object. If getDiffPos has
 * not stored a value, that static float is still 0 and no object moves.
 */
using UnityEngine;
using System.Collections.Generic;

using MyLibrary;

namespace MyNgui {
///  <summary> 
///  9-IB 01:スクリプトファイル名と同じクラス名
///  9-IB 02:クラス継承はMonoBehaviour
///  </summary> 
public class Scalable : MonoBehaviour
{
	///  <summary> 
	///  9-EA:スケーリング計算に関する事項
	///  </summary> 
	public static bool bScalable;
	public static float fScalableDiffPos;
	public enum enumDirection {
		Vertical,
		Horizontal
	}; //EA1 END
	public static enumDirection E_Direction;

	///  <summary> 
	///  9-EA:縦向きの場合、
	///  </summary> 
	public static float fJudgeScaleVertical = 0.56f;
	public static float fJudgeScaleDetailVertical = 0.5633188f;

	///  <summary> 
	///  9-EA:横向きの場合、
	///  </summary> 
	public static float fJudgeScaleHorizontal = 0.56f;
	public static float fJudgeScaleDetailHorizontal = 0.5626535f;

	public enum enumWidthSize {
		Size640,
		Size1136
	}; //EA1 END
	public static enumWidthSize E_WidthSize;

	///  <summary> 
	///  9-MA 01:縦向きTOPもしくはUNDERのサイジング値の取得
	///  0:float fSplitRatio
	///  </summary> 
	public static float getScalableVerticalCoefficient(float fSplitRatio) {
		// The comparison is exact float equality, so it only matches a ratio that has already been
		// rounded to two places, as getDiffPos does. Any other ratio falls back to the 0.62
		// coefficient.
		if(fSplitRatio == 0.67f) {
			return 857.5318f;
		}else if(fSplitRatio == 0.75f) {
			return 756.23267f;
		}else if(fSplitRatio == 0.60f) {
			return 969.88245f;
		}else if(fSplitRatio == 0.62f) {
			return 916.0003f;
		}else if(fSplitRatio == 0.59f) {
			return 961.7992f;
		}else{
			return 916.0003f;
		}
	} //MA1 END

	///  <summary> 
	///  9-MA 02:横向きRIGHTもしくはLEFTのサイジング値の取得
	///  0:float fSplitRatio
	///  </summary> 
	public static float getScalableHorizontalCoefficient(float fSplitRatio) {
		if(fSplitRatio == 0.67f) {
			return 846.04645f;
		}else if(fSplitRatio == 0.75f) {
			return 754.2636f;
		}else if(fSplitRatio == 0.60f) {
			return 930.6377f;
		}else if(fSplitRatio == 0.62f) {
			return 900.6692f;
		}else if(fSplitRatio == 0.59f) {
			return 955.51385f;
		}else{
			return 900.6692f;
		}
	} //MA2 END

	///  <summary> 
	///  9-EA:TOP&UNDER:LEFT&RIGHTの席立比率
	///  </summary> 
	private static Dictionary<string, int> cf;

	///  <summary> 
	///  9-MA 03:座標調整の値の算出
	///  </summary> 
	public static void getDiffPos() {
		//NOTE:縦向きの場合
		if(E_Direction == enumDirection.Vertical) {
			// Portrait ratio is width over height. For a 768x1024 screen it is 0.75, which rounds
			// to 0.75 and differs from 0.56. It exceeds 0.5633188 by 0.1866812, and 0.1866812 ×
			// 756.23267 gives an offset of about 141.17.
			float fResolution = (float)Screen.width / (float)Screen.height;
			float fLimit = (float)MyMethod.ToHalfAdjust(fResolution, 2);
			//NOTE:比較用の座標調整を一定の座標にするため、この時の値はサイズ的に適正解凍に行っている場合のdiv-conサイズを指定する。
			if(fLimit != fJudgeScaleVertical) {
				float fRatioProgram = 0f;
				// A screen at or below the detail ratio exits early, so fScalableDiffPos keeps its
				// previous value and is not reset.
				if(fJudgeScaleDetailVertical < fResolution) {
					//NOTE:適正解像度の場合は.56:１という値が存在するが、この計算は指定Detailサイズ＞指定画面サイズのため、そもそも負数となるし、これを計算しても意味はない・・・
					fRatioProgram += fResolution - fJudgeScaleDetailVertical;
				}else{
					return;
				} //IF1 END
				float fComeHomeRatio = getScalableVerticalCoefficient(fLimit);
				fScalableDiffPos = fRatioProgram * fComeHomeRatio;
			} //IF2 END
		}else{
			// Landscape inverts the ratio to height over width, so the same 0.56 base ratio
			// applies to both orientations.
			float fResolution = (float)Screen.height / (float)Screen.width;
			float fLimit = (float)MyMethod.ToHalfAdjust(fResolution, 2);
			//NOTE:比較用の座標調整を一定の座標にするため、この時の値はサイズ的に適正解凍に行っている場合のdiv-conサイズを指定する。
			if(fLimit != fJudgeScaleHorizontal) {
				float fRatioProgram = 0f;
				if(fJudgeScaleDetailHorizontal < fResolution) {
					//NOTE:.56:１という値が存在するが、この計算は指定Detailサイズ＞指定画面サイズのため、そもそも負数となるし、これを計算しても意味はない・・・
					fRatioProgram += fResolution - fJudgeScaleDetailHorizontal;
				}else{
					return;
				} //IF1 END
				float fComeHomeRatio = getScalableHorizontalCoefficient(fLimit);
				fScalableDiffPos = fRatioProgram * fComeHomeRatio;
			} //IF2 END
		} //IF1 END
	} //MA3 END

	///  <summary> 
	///  9-MA 04:座標調整の値の算出
	///  </summary> 
	public static void execAdjustPos(GameObject goObj, string strAdjustType) {
		// The offset moves each edge inward: Top lowers y, Under raises y, Left raises x and Right
		// lowers x. Z is always reset to 0. Any other string, including different casing, leaves
		// the object where it is.
		if(strAdjustType == "Top") {
			goObj.transform.localPosition = new Vector3(
				goObj.transform.localPosition.x, 
				goObj.transform.localPosition.y - fScalableDiffPos, 
				0
			);
		}else if(strAdjustType == "Under") {
			goObj.transform.localPosition = new Vector3(
				goObj.transform.localPosition.x, 
				goObj.transform.localPosition.y + fScalableDiffPos, 
				0
			);
		}else if(strAdjustType == "Left") {
			goObj.transform.localPosition = new Vector3(
				goObj.transform.localPosition.x + fScalableDiffPos, 
				goObj.transform.localPosition.y, 
				0
			);
		}else if(strAdjustType == "Right") {
			goObj.transform.localPosition = new Vector3(
				goObj.transform.localPosition.x - fScalableDiffPos, 
				goObj.transform.localPosition.y, 
				0
			);
		} //IF1 END
	}	//MA4 END.
} //C1 END
} //NS1 END
