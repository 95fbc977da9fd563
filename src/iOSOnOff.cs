/*
 * At start, activates every object in objArry unless AdsManager.instance.bIsPendingMode is true.
 * In that case the objects keep whatever active state they already have.
 */
using UnityEngine;

public class iOSOnOff : MonoBehaviour {

	//iOSビルド時はonにするのとandroidビルド時はonにするもの

	public GameObject[] objArry;

	// Use this for initialization
	void Start () {
		if(AdsManager.instance.bIsPendingMode == false)
		{
			foreach(GameObject go in objArry)
			{
				go.SetActive(true);
			}
		}
	}
}
