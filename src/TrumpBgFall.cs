/*
 * Each resetPos call restarts a TweenPosition from a random x between -270 and -185 at y = -146,
 * with a random duration of 0.5 to 1.2 s.
 */
using UnityEngine;

public class TrumpBgFall : MonoBehaviour {

	TweenPosition twpObj;
	bool bTweenFlg;
	float fPosy				= -146f;

//	生成時処理

	void Awake () {
		twpObj					= gameObject.GetComponent<TweenPosition>();
	}

	void Start () {
		bTweenFlg				= true;
	}

	/// <summary>
	/// bTweenFlg stays false until Start, so earlier calls do nothing; it is cleared here because
	/// both helpers act only while it is false.
	/// </summary>
	public void resetPos(){
		if(bTweenFlg == true){
			bTweenFlg			= false;
			setPosX();
			setDuray();
			twpObj.ResetToBeginning();
			twpObj.PlayForward();
			bTweenFlg			= true;
		}
	}

	void setPosX(){
		if(bTweenFlg == false){
			float		fPosX;
			if(gameObject.name == "TrumpBgFall"){
				fPosX			= Random.Range(-270f, -185f);
			} else {
				fPosX			= Random.Range(-270f, -185f);
			}
			twpObj.from			= new Vector3(fPosX, fPosy, 0f);
		}
	}

	void setDuray(){
		if(bTweenFlg == false){
			float		fDuration	= Random.Range(0.5f, 1.2f);
			twpObj.duration		= fDuration;
		}
	}
}
