/*
 * Moves a decorative sprite the same way Monster does: a random target inside a box, with the Y
 * range widened and clamped, and the duration taken from distance and speed. Each instance gets a
 * random speed and animation rate in Awake. It then starts one move unless it is tagged "NotMove".
 * Update keeps the draw depth tied to height so lower sprites draw in front.
 */
using UnityEngine;
using System;

public class Product : MonoBehaviour {
	
	private bool bMovingFlg;
	
	[SerializeField]
	private float fXPosMin;
	[SerializeField]
	private float fXPosMax;
	[SerializeField]
	private float fYPosMin;
	[SerializeField]
	private float fYPosMax;

	private float fMoveSpeed;
	private bool bMove;
	private TweenPosition twpObj; 

	//デプスに使う.
	private UISprite uisObj;

	private UISpriteAnimation uisAnimObj;
	

	private void Awake ()
	{

		twpObj = base.gameObject.GetComponent<TweenPosition>();
		
		uisObj = base.gameObject.GetComponent<UISprite>();

		uisAnimObj = base.gameObject.GetComponent<UISpriteAnimation> ();

		// The float overload of Range can return any speed from 0.02 up to and including 0.06.
		fMoveSpeed = UnityEngine.Random.Range (0.02f, 0.06f); //敵移動速度
		
		// The int overload of Range excludes its maximum, so the rate is 1 or 2 frames per second.
		uisAnimObj.framesPerSecond = UnityEngine.Random.Range (1, 3);

		if (base.gameObject.tag != "NotMove") {
			productMove ();
		}
		
	}

	private void Update()
	{
		// The depth formula matches Monster's: y = -100 gives 600 and y = 100 gives 400.
		uisObj.depth = Mathf.RoundToInt(base.gameObject.transform.localPosition.y * (-1) + 500);
		
	}
	

	
	public void stopMove()
	{
		bMove = false;
	}
	

	//モンスター移動.
	public void productMove()
	{
		
		if(bMove == false)
		{
			
			twpObj.enabled = true;
			
			bMove = true;
			
			
			float newXPos = UnityEngine.Random.Range (fXPosMin, fXPosMax);
			
			// The Y range is widened by 50 on each side and clamped, so the edge rows are picked
			// more often.
			float newYPos = UnityEngine.Random.Range (fYPosMin - 50, fYPosMax + 50);
			
			if (fYPosMin > newYPos) {
				newYPos = fYPosMin;
			}
			
			else if (fYPosMax < newYPos) {
				newYPos = fYPosMax;
			}
			
			
			twpObj.style = UITweener.Style.Once;
			
			
			twpObj.from = new Vector3 (base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z);
			
			twpObj.to = new Vector3 (newXPos, newYPos, 0);

			if (base.transform.localPosition.x < newXPos) {
				// This rotates the object itself, whereas Monster rotates its goAlice child.
				base.gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
			}
			else {
				base.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
			}

			//フレーム移動は6フレームの移動でx軸が0.025移動。
			//x軸だけだと  val * 150/60
			
			twpObj.duration = MyLibrary.MyMethod.getTwpDurationTime (base.transform.localPosition.x, newXPos, base.transform.localPosition.y, newYPos, fMoveSpeed);
			
			//設定してそのままplayだとチカチカするから.
			twpObj.ResetToBeginning ();
			
			twpObj.Play ();
			
			stopMove ();
			
		}
		
	}
	


	public void destryObj()
	{
		Destroy(base.gameObject);
	}

}
