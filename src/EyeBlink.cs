using UnityEngine;

/// <summary>
/// 王子の目パチ用のスクリプト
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

		blinkPrinceEye();
		
	}

	public void blinkPrinceEye(){

		// Blinking only runs while one of these two sprites is showing; with any other sprite no
		// new Invoke is scheduled and blinking stops for good until blinkPrinceEye is called again.
		if (uisObj.spriteName == "Chara_Ouji_Me1" || uisObj.spriteName == "Chara_Ouji_Me4") {
		
			uisaObj.enabled = true;
			uisaObj.ResetToBeginning();
			uisaObj.Play();
			float randomInterval = Random.Range(1f, 5f);
			Invoke("blinkPrinceEye", randomInterval);

		}

	}

}
