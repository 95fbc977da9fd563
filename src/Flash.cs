/*
 * Rewinds the object's alpha tween on Awake, then Start waits half a second and destroys the
 * object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ゲーム開始時の最初の黒いフラッシュ用のスクリプト
/// </summary>
public class Flash : PopUpStory {

	/// <summary> ゲーム開始時の最初の黒いフラッシュのアクセス用</summary>
	private TweenAlpha twaFlash = null;

	private void Awake () {

		// ゲーム開始時の最初の黒いフラッシュのスクリプト格納
		twaFlash = this.gameObject.GetComponent<TweenAlpha>();
		twaFlash.ResetToBeginning();
	
	}

	// Use this for initialization
	private void Start () {
	
		playTween();

	}
	
	public void playTween(){

		// Because playTween is public, each extra call starts another timer; the first one to
		// finish destroys the object.
		StartCoroutine("waitFor");

	}

	private IEnumerator waitFor(){

		yield return new WaitForSeconds(0.5f);

		Destroy(this.gameObject);
		
	}
}
