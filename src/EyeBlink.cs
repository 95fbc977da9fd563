using UnityEngine;

/// <summary>
/// 女王の目パチ用のスクリプト
/// 吹き出しが出ている状態はしない
/// </summary>
public class EyeBlink : MonoBehaviour {

	private UISpriteAnimation uisaObj;
	
	private UISprite uisObj;

	private void Awake () {
	
		uisaObj = this.gameObject.GetComponent<UISpriteAnimation>();
	
		uisObj = this.gameObject.GetComponent<UISprite>();
	
	}

	// Use this for initialization
	private void Start () {

		blinkQueenEye();
		
	}

	public void blinkQueenEye(){

		// Blinking only runs while one of these two sprites is showing; with any other sprite no
		// new Invoke is scheduled and blinking stops for good until blinkQueenEye is called again.
		if (uisObj.spriteName == "Chara_Ouji_Me1" || uisObj.spriteName == "Chara_Ouji_Me4") {
		
			uisaObj.enabled = true;
			uisaObj.ResetToBeginning();
			uisaObj.Play();
			float randomInterval = Random.Range(1f, 5f);
			Invoke("blinkQueenEye", randomInterval);

		}

	}

}
