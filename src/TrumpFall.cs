/*
 * Each resetPos call restarts a TweenPosition from a random x between 10 and 20 at y = 142.3, with
 * a random scale and a random duration of 8 to 10.2 s.
 */
using UnityEngine;

public class TrumpFall : MonoBehaviour {

	TweenPosition twpObj;
	bool bTweenFlg;
	float fPosy				= 142.3f;

//	生成時処理

	void Awake () {
		twpObj					= gameObject.GetComponent<TweenPosition>();
	}

	void Start () {
		bTweenFlg				= true;
	}

	/// <summary>
	/// Calls before Start do nothing; the flag is cleared so that the helpers' guards pass.
	/// </summary>
	public void resetPos(){
		if(bTweenFlg == true){
			bTweenFlg			= false;
			setPosX();
			setScal();
			setDuray();
			twpObj.ResetToBeginning();
			twpObj.PlayForward();
			bTweenFlg			= true;
		}
	}

	void setPosX(){
		if(bTweenFlg == false){
			float		fPosX	= Random.Range(10f, 20f);
			twpObj.from			= new Vector3(fPosX, fPosy, 0f);
		}
	}

	void setScal(){
		if(bTweenFlg == false){
			float		fScal	= Random.Range(0.5f, 1.2f);
			// Uniform x/y scale between 0.5 and 1.2; z is set to 0.
			transform.localScale	= new Vector3(fScal, fScal, 0f);
		}
	}

	void setDuray(){
		if(bTweenFlg == false){
			float		fDuration	= Random.Range(8f, 10.2f);
			twpObj.duration		= fDuration;
		}
	}
}
