// Stand-in for the ad SDK's AdsManager (global namespace): a plain stand-in, no ads service is
// rebuilt. Each call prints what the game asked for; the device ratio and the pending mode are
// plain settings.
using UnityEngine;

public class AdsManager
{
	public class AdsDeviceInfo
	{
		/// <summary>Screen ratio against the design size; above 1 the ad-aware objects move.</summary>
		public float fRatioCalc = 1f;
	}

	private static AdsManager mInstance;

	public static AdsManager instance => mInstance ??= new AdsManager();

	public AdsDeviceInfo C_AdsDeviceInfo = new AdsDeviceInfo();
	public bool bIsPendingMode = false;

	public void ctrlShowBanner(int iAdNo, bool bShow) => Engine.Print("ad: banner " + iAdNo + (bShow ? " shown" : " hidden"));
	public void ctrlShowIcon(int iAdNo, bool bShow) => Engine.Print("ad: icon " + iAdNo + (bShow ? " shown" : " hidden"));
	public void ctrlShowIntersU(bool bShow) => Engine.Print("ad: interstitial" + (bShow ? " shown" : " hidden"));
	public void ctrlShowWall(int iAdNo) => Engine.Print("ad: wall " + iAdNo + " shown");
}
