/*
 * Keeps a ceiling mouse wandering between random points inside the serialized bounds. Awake caches
 * its components, fixes a random pause interval, speed and animation rate, then calls foodMove.
 * foodMove starts a position tween and re-invokes itself after fMoveInterval. Unlike Food, it has
 * no depth updates, no scale pulse and no destruction or shared counters.
 */
using UnityEngine;

/// <summary>
/// ゲーム画面背景の天井の部分に出すねずみのセル用のスクリプト
/// </summary>
public class FoodAttic : MonoBehaviour {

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
	/// ねずみが出てくるときのTweenPositionの移動量時間調整
	/// </summary>
	private float fDurationTime;

	/// <summary>
	/// ねずみの移動量の時間調整
	/// </summary>
	private float fMoveInterval;

	/// <summary>
	/// フェイドをかけてのスケール調整の時間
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

	private UISpriteAnimation uisAnimObj;

	private void Awake () {

		twpObj = this.gameObject.GetComponent<TweenPosition>();
		twsObj = this.gameObject.GetComponent<TweenScale>();
		uisObj = this.gameObject.GetComponent<UISprite>();
		twaObj = this.gameObject.GetComponent<TweenAlpha>();
		uisAnimObj = this.gameObject.GetComponent<UISpriteAnimation>();

		// Chosen once per instance, so each mouse keeps its own rhythm of 1.5 to 7 s between
		// moves.
		fMoveInterval = Random.Range (1.5f, 7.0f);
		fDurationTime = Random.Range (1f, 2.0f);
		fMoveSpeed = Random.Range(0.02f, 0.06f);
		uisAnimObj.framesPerSecond = Random.Range(1, 3);

		foodMove();

	}

	private void Update () {

	}

	public void foodMove(){

		if (!bMove) {

			twpObj.enabled		 = true;

			bMove				 = true;

			float fXPosTmp		= Random.Range(fXPosMin, fXPosMax);
			// As in Food, y is drawn 50 beyond each bound and clamped, so many targets sit exactly
			// on fYPosMin or fYPosMax.
			float fYPosTmp		= Random.Range(fYPosMin - 50f, fYPosMax + 50f);
			
			if(fYPosMin > fYPosTmp){
				
				fYPosTmp = fYPosMin;
				
			}else if(fYPosMax < fYPosTmp){
				
				fYPosTmp = fYPosMax;
				
			}

			twpObj.style = UITweener.Style.Once;
			// Starting from the current position lets a new move begin while an earlier tween is
			// still running, without a jump.
			twpObj.from = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z);
			twpObj.to = new Vector3(fXPosTmp, fYPosTmp, 0f);

			if (this.transform.localPosition.x < fXPosTmp) {
				this.gameObject.transform.rotation = Quaternion.Euler(0,0,0);
			}else{
				this.gameObject.transform.rotation = Quaternion.Euler(0,180,0);
			}

			twpObj.duration = MyLibrary.MyMethod.getTwpDurationTime(this.transform.localPosition.x, fXPosTmp, this.transform.localPosition.y, fYPosTmp, fMoveSpeed);

			twpObj.ResetToBeginning();
			twpObj.Play();
			// bMove is cleared again here, so the guard above never blocks the next scheduled
			// call.
			stopMove();
			
			// This Invoke chain keeps the mouse moving. removeFoodMove only changes the tween's
			// onFinished list and does not cancel it.
			Invoke("foodMove", fMoveInterval);

		}

	}

	public void stopMove(){

		bMove = false;

	}

	public void removeFoodMove(){

		EventDelegate.Remove(twpObj.onFinished, new EventDelegate.Callback(foodMove));

	}
}
