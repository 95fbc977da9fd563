/*
 * On startup shows banner and icon ads, plus an interstitial when Random.Range(1,4) returns 3, one
 * time in three; other methods open link URLs or a wall ad.
 */
using UnityEngine;

public class AppMng : MonoBehaviour {
	public bool bDebug;
	
	void Awake() {
		int iTmp = Random.Range(1,4);
		if(iTmp%3 == 0) {AdsManager.instance.ctrlShowIntersU(true);}
		AdsManager.instance.ctrlShowBanner(1, true);
		AdsManager.instance.ctrlShowIcon(1, true);
	}

	public void callLine() {
		Application.OpenURL(GameSettingMng.AndroidLineUrl);
	}
	public void callTwitter() {
		Application.OpenURL(GameSettingMng.AndroidTwitterUrl);
	}
	
	public void callWallAdView(string[] adType) {
		AdsManager.instance.ctrlShowWall(1);
	}
}
