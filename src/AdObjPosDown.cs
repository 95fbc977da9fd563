/*
 * Moves this object down when it starts, by iAdsNum times the height that fRatioCalc adds to a
 * 100-unit base.
 */
using UnityEngine;

public class AdObjPosDown : MonoBehaviour
{
	public int	iAdsNum = 1;

	// Use this for initialization
	void Start ()
	{
		float fBaseHeight = 100;

		if(AdsManager.instance.C_AdsDeviceInfo.fRatioCalc > 1.0f)
		{
			// With fRatioCalc 1.2 and iAdsNum 2, fHeight is 2 * (120 - 100) = 40.
			float	fHeight = iAdsNum * ( AdsManager.instance.C_AdsDeviceInfo.fRatioCalc * fBaseHeight - fBaseHeight);

			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y - fHeight, gameObject.transform.localPosition.z);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
