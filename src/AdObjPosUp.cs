/*
 * Moves this object up when it starts, by iAdsNum times the height that fRatioCalc adds to a
 * 100-unit base; ratios of 1 or less leave it in place.
 */
using UnityEngine;

public class AdObjPosUp : MonoBehaviour
{
	public int	iAdsNum = 1;

	// Use this for initialization
	void Start ()
	{
		float fBaseHeight = 100;

		if(AdsManager.instance.C_AdsDeviceInfo.fRatioCalc > 1.0f)
		{
			float	fHeight = iAdsNum * ( AdsManager.instance.C_AdsDeviceInfo.fRatioCalc * fBaseHeight - fBaseHeight);
				
			// Only y changes: with fRatioCalc 1.5 and iAdsNum 1, y rises by 50.
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + fHeight, gameObject.transform.localPosition.z);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
