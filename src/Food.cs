/*
 * Drives one floor mouse. Awake caches its tweens, randomises its speed and animation rate, pulses
 * its scale briefly and starts one move toward a random point inside the serialized bounds. Update
 * keeps draw depth tied to y. When a move starts, judgmentDestroyMob checks whether mice are over
 * the shared cap and this one is outside the floor area. If so, it fades the mouse out and
 * destroys it. foodMove runs again only when something calls it, such as the position tween's
 * onFinished list that Exit.throwMob clears.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ゲーム中のねずみのオブジェクトをタップしたときの処理用
/// </summary>
public class Food : MonoBehaviour {

	/// <summary>
	/// TweenPositionを使っているかどうかのフラグ
	/// </summary>
	private bool bMovingFlg;

	/// <summary>
	/// X軸最小値
	/// </summary>
	[SerializeField] private float fXPosMin;

	/// <summary>
	/// X軸最大値
	/// </summary>
	[SerializeField] private float fXPosMax;

	/// <summary>
	/// Y軸最小値
	/// </summary>
	[SerializeField] private float fYPosMin;

	/// <summary>
	/// Y軸最大値
	/// </summary>
	[SerializeField] private float fYPosMax;

	/// <summary>
	/// ねずみの移動スピードに使う
	/// </summary>
	private float fMoveSpeed;

	/// <summary>
	/// foodMove()内でTweenPositionをプレイするか
	/// </summary>
	private bool bMove;

	/// <summary>
	/// TweenのEventDelegate格納用
	/// </summary>
	private TweenPosition twpObj;

	/// <summary>
	/// destryObj()のタイミングの時間調整用の変数
	/// </summary>
	private float fTwaDurationTime = 0.5f;

	/// <summary>
	/// フェイドをかけるためのフェイドアルファを格納
	/// </summary>
	private TweenAlpha twaObj;

	/// <summary>
	/// フェイドをかけて消えるまでのスケール調整の時間の変数
	/// </summary>
	private float ftwsDurationTime = 0.05f;

	/// <summary>
	/// ねずみのスケール変動用のスクリプト格納
	/// </summary>
	private TweenScale twsObj;

	/// <summary>
	/// Yposを参照してdepthを変更するため
	/// </summary>
	private UISprite uisObj;

	/// <summary>
	/// foodMove2()内でTweenPositionをプレイするか
	/// </summary>
	[HideInInspector] public bool bDepth = true;

	/// <summary>
	/// ねずみが出てくるときのTweenPositionの移動量時間調整
	/// </summary>
	private float fDurationTime = 1.0f;

	/// <summary>
	/// ねずみの移動量の時間調整
	/// </summary>
	private float fMoveInterval = 2.0f;

	/// <summary>
	/// ねずみのアニメーションをスピードに関して格納
	/// </summary>
	private UISpriteAnimation uisAnimObj;

	/// <summary>
	/// このYposに消えたら、
	/// 一番上に出したねずみだったらなかで消えているので数をたさない
	/// </summary>
	private float DestroyYpos = 40;

	/// <summary>
	/// このXposに消えたら、
	/// 一番上に出したねずみだったらなかで消えているので数をたさない
	/// </summary>
	private float DestroyXposL = -385;

	/// <summary>
	/// このXposに消えたら、
	/// 一番上に出したねずみだったらなかで消えているので数をたさない
	/// </summary>
	private float DestroyXposR = 385;
	

	private void Awake () {

		twpObj			 = this.gameObject.GetComponent<TweenPosition>();
		twsObj			 = this.gameObject.GetComponent<TweenScale>();
		uisObj			 = this.gameObject.GetComponent<UISprite>();
		twaObj			 = this.gameObject.GetComponent<TweenAlpha>();
		uisAnimObj		 = this.gameObject.GetComponent<UISpriteAnimation>();

		fMoveSpeed = Random.Range(0.02f, 0.06f);

		// The integer overload gives 1 or 2 frames per second.
		uisAnimObj.framesPerSecond = Random.Range(1, 3);

		StartCoroutine("mobScalChange");

		foodMove();

	}

	/// <summary>
	/// uisObjのdepthを、Yposに合わせて変更する
	/// </summary>
	private void Update(){

		// Lower mice draw on top. For example, y 100 gives depth 400 and y -100 gives depth 600.
		uisObj.depth = Mathf.RoundToInt(this.gameObject.transform.localPosition.y * -1 + 500f);

	}

	/// <summary>
	/// ねずみの移動処理
	/// </summary>
	public void foodMove(){

		// stopMove clears bMove before this method returns, so every later call passes this check.
		if (!bMove) {

			twpObj.enabled		 = true;

			bMove				 = true;

			float fXPosTmp		= Random.Range(fXPosMin, fXPosMax);
			// Widening the y range by 50 and then clamping piles targets on the edges. With bounds
			// 0 to 100, the draw spans -50 to 150, so about a quarter of targets land exactly on 0
			// and another quarter on 100.
			float fYPosTmp		= Random.Range(fYPosMin - 50f, fYPosMax + 50f);
			
			if(fYPosMin > fYPosTmp){
				
				fYPosTmp = fYPosMin;
				
			}else if(fYPosMax < fYPosTmp){
				
				fYPosTmp = fYPosMax;
				
			}

			twpObj.style = UITweener.Style.Once;
			twpObj.from = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z);
			twpObj.to = new Vector3(fXPosTmp, fYPosTmp, 0f);

			// The mouse faces right when moving right; otherwise it is flipped 180° about Y, which
			// includes the case of equal x.
			if (this.transform.localPosition.x < fXPosTmp) {
				this.gameObject.transform.rotation = Quaternion.Euler(0,0,0);
			}else{
				this.gameObject.transform.rotation = Quaternion.Euler(0,180,0);
			}

			// The duration comes from the distance between start and target and from this mouse's
			// speed.
			twpObj.duration = MyLibrary.MyMethod.getTwpDurationTime(this.transform.localPosition.x, fXPosTmp, this.transform.localPosition.y, fYPosTmp, fMoveSpeed);
			twpObj.ResetToBeginning();
			twpObj.Play();
			stopMove();

			// The check uses the position where this move starts, not the target.
			judgmentDestroyMob();
		}

	}

	public void stopMove(){

		bMove = false;

	}

	public void removeFoodMove(){

		EventDelegate.Remove(twpObj.onFinished, new EventDelegate.Callback(foodMove));

	}

	private IEnumerator mobScalChange(){

		twsObj.ResetToBeginning();
		
		twsObj.enabled = true;
		
		yield return new WaitForSeconds(ftwsDurationTime * 2);
		
		twsObj.enabled = false;

	}

	private void judgmentDestroyMob(){

		// For example, a count of 12 over a cap of 10 with y at 30, below 40, triggers the fade. A
		// mouse within x -385 to 385 and at y 40 or above is kept.
		if (GameSettingMng.iDisplayMobNo > GameSettingMng.iDisplayMaxMobNo && (this.gameObject.transform.localPosition.y < DestroyYpos || this.gameObject.transform.localPosition.x < DestroyXposL || this.gameObject.transform.localPosition.x > DestroyXposR )){

			twaObj.duration		 = fTwaDurationTime;

			twaObj.enabled = true;

			// Destruction waits the same 0.5 s as the fade.
			Invoke ("destryObj",fTwaDurationTime);

		}

	}

	public void destryObj(){

		// TapMob mice were never added to iDisplayMobNo by Exit, so they must not decrement it.
		if (this.gameObject.tag != "TapMob") {
		
			GameSettingMng.iDisplayMobNo--;
		
		}

		Destroy(this.gameObject);

	}

}
