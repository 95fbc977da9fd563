/*
 * Shares game-wide state between scripts through static flags, and keeps tutorial progress and a
 * few one-time markers in PlayerPrefs. Other scripts find this component on the object tagged
 * "Manager". They call it to read or advance the "Tutorial" stage and to test or set the
 * "FirstEnemy" marker.
 */
using UnityEngine;

public class GameStatusMng : MonoBehaviour {

	public static bool bMainPlayFlg = false;		
	public static bool bShopActiveFlg;
	public static bool bStatusActiveFlg;
	public static bool bEffectNowFlg;
	public static bool bNewItemFlg;
	public static bool bStoryActiveFlg;
	public static bool bTutorialDoneFlg;

	public bool GSMNGPause(){
		// A missing key reads as 0 and gives true. A stored stage of 8 or more gives false. For
		// example, stage 7 gives true and stage 8 gives false.
		if (PlayerPrefs.GetInt ("Tutorial") > 7 && PlayerPrefs.HasKey ("Tutorial")) {
			return false;
		} else {
			return true;
		}
	}

	/// <summary>
	/// Only stages 1 to 8 are written and saved to disk. Any other value, including the default 0,
	/// returns without touching PlayerPrefs.
	/// </summary>
	public void setPPTutorial(int tutoNo = 0){
		switch (tutoNo) {
		case 1:
			PlayerPrefs.SetInt ("Tutorial", 1);
			break;
		case 2:
			PlayerPrefs.SetInt ("Tutorial", 2);
			break;
		case 3:
			PlayerPrefs.SetInt ("Tutorial", 3);
			break;
		case 4:
			PlayerPrefs.SetInt ("Tutorial", 4);
			break;
		case 5:
			PlayerPrefs.SetInt ("Tutorial", 5);
			break;
		case 6:
			PlayerPrefs.SetInt ("Tutorial", 6);
			break;
		case 7:
			PlayerPrefs.SetInt ("Tutorial", 7);
			break;
		case 8:
			PlayerPrefs.SetInt ("Tutorial", 8);
			break;
		default:
			return;
		}
		PlayerPrefs.Save ();
	}

	public void setFirstEnemy(){
		// Unlike setPPTutorial, this method does not call PlayerPrefs.Save itself.
		PlayerPrefs.SetInt ("FirstEnemy", 1);
	}


	
	public int getPPTutorial(){
		return PlayerPrefs.GetInt ("Tutorial");
	}
	
	public bool getFirstEnemy(){
		// A missing key reads as the default 0, so this returns false until setFirstEnemy has run.
		if (PlayerPrefs.GetInt ("FirstEnemy", 0) == 1) {
			return true;
		} else {
			return false;
		}
	}


	public void changeEffectFlg(bool Flg){
		bEffectNowFlg = Flg;
	}
	
	
	
	public void finishOP(){
		// This method does not call PlayerPrefs.Save either.
		PlayerPrefs.SetInt ("OpFinish", 1);
	}


	public void newItemFlgOn(){
		bNewItemFlg = true;
	}


}
