using UnityEngine;
using System.Collections;


/// <summary>
/// ゲーム画面に出すねずみのブセル用のスクリプト
/// このスクリプトでフェンドを参照する
/// また、フェンドでねずみのインスタンスを消す
/// </summary>
public class FadeInOut : MonoBehaviour {

	/// <summary>
	/// フェンドのスクリプト格納用
	/// </summary>
	private TweenAlpha twaObj;

	/// <summary>
	/// フェンドする時間
	/// </summary>
	private float fTweenDuration = 1.5f;

	private void Awake () {

		twaObj = this.gameObject.GetComponent<TweenAlpha>();

	}

	private void Start () {

		StartCoroutine("waitForDestroy");

	}

	/// <summary>
	/// インスタンスのフェンドの時間を設定
	/// </summary>
	private void setTween(){

		twaObj.duration = fTweenDuration;

	}

	/// <summary>
	/// インスタンスを削除する
	/// </summary>
	private void destory(){

		Destroy(this.gameObject);

		twaObj = null;

		// This runs on every destroy, so its cost grows with the number of mobs.
		Resources.UnloadUnusedAssets();

	}

	/// <summary>
	/// インスタンスを消すタイミングの処理
	/// </summary>
	/// <returns>The for destroy.</returns>
	private IEnumerator waitForDestroy(){

		// Waits twice the fade time, 3 seconds, before destroying, giving the fade time to finish
		// first.
		yield return new WaitForSeconds(fTweenDuration * 2);

		destory();
	}
}
