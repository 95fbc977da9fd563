using UnityEngine;
using System.Collections;

/// <summary>
/// ミスターネズミのウィンク用のスクリプト
/// </summary>
public class EyeWink : MonoBehaviour {

	/// <summary>
	/// ミスターネズミのウィンク用のスプライトアニメーション用
	/// </summary>
	private UISpriteAnimation uisaWink;

	/// <summary>
	/// ミスターネズミのウィンク用の秒数
	/// </summary>
	private float fWinkInterval;

	private void Awake () {

		uisaWink = this.gameObject.GetComponent<UISpriteAnimation>();
	
	}

	// Use this for initialization
	private void Start () {

		wink();
		
	}
	
	/// <summary>
	/// ウィンクの処理
	/// </summary>
	private void wink(){
	
		StartCoroutine("waitForWink");
		
	}
	
	/// <summary>
	/// ウィンクの時間調整
	/// </summary>
	/// <returns>The for wink.</returns>
	private IEnumerator waitForWink(){
		
		uisaWink.ResetToBeginning();
		
		// The float overload is used, so the wait is any value from 0.5 to 5 seconds.
		fWinkInterval = Random.Range(0.5f, 5);
		
		yield return new WaitForSeconds(fWinkInterval);
		
		uisaWink.enabled = true;
		uisaWink.Play();
		
		// Restarts the coroutine after every wink, so winking repeats for as long as the object is
		// active.
		wink();

	}

}
