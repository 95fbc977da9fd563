/*
 * Plays a seven-step dialogue over an illustration whose sprite changes once, then finishes
 * through setFadeInOut(2). Awake caches the Illust child after initObj, Start shows the opening
 * line, and changeStory moves iTapNo forward one step per call. The last step also advances the
 * tutorial progress kept by GameStatusMng on the Manager object.
 */
using UnityEngine;

/// <summary>
/// PopUpStory02
/// A Script that plays a story PopUp dialogue.
/// </summary>
public class PopUpStory02 : PopUpStory{
    
	//イラスト
	GameObject goIllust;

	/// <summary>
	/// 初期化処理.
	/// </summary>
	void Awake()
	{
		initObj();
		AdsManager.instance.ctrlShowIcon(1,false);
		// FindChild returns null when the prefab has no child named Illust, and reading gameObject
		// would then throw, so that child must exist.
		goIllust = transform.FindChild ("Illust").gameObject;
	}
	
	/// <summary>
	/// 初期設定処理.
	/// </summary>
	void Start()
	{
		SoundManager.Instance.PlayBGM((int)SoundManager.NameBGM.Story);//BGM再生
		//吹き出し
		goStoryText.SetActive(true);
		
		//アイコン
		changePrince(true, false, "Chara_Ouji_Watch");
		changeKerai(false, true, "Chara_Kerai_Me1");

		//テキスト
		changeTextName("Prince");
		changeText ("なかなかネズミも\n増えてきたな");
		GameStatusMng.bStoryActiveFlg =  true;
	}
	
	
	/// <summary>
	/// テキストを変更する.
	/// </summary>
	void changeStory()
	{
		tapActive ();
		iTapNo++;
		switch(iTapNo){
		case 1:
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("王子様！見てください。");
			break;
		case 2:
			// Only the sprite name on the cached UISprite changes, so the portraits and speaker
			// stay as step 1 set them.
			goIllust.GetComponent<UISprite>().spriteName = "Story02_2";
			changeText ("完成しましたよ、チーズをたくさん\n作るチーズキッチンです！");
			break;
		case 3:
			changePrince(true, true, "Chara_Ouji_Genki");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeTextName("Prince");
			changeText ("おおっ。おいしそうではないか。\nどれどれ・・");
			break;
		case 4:
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, true, "Chara_Kerai_Ee");
			changeTextName("Kerai");
			changeText ("いけません王子様！\nこれは王子様のチーズではなく\nネズミたちのチーズです！");
			break;
		case 5:
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeText ("このチーズをシンデレラの家に\n送り込みネズミにたくさん\n増えてもらいましょう！");
			break;
		case 6:
			changePrince(true, true, "Chara_Ouji_toron");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeTextName("Prince");
			changeText ("ネズミのチーズなのか・・");
			break;
		case 7:
			// Raises the tutorial counter to 6 only when it is 5 or lower, so it is never lowered.
			// A value of 3 becomes 6 and the tutorial arrow is closed, while 7 is left alone and
			// the arrow call is skipped. This needs an active object tagged Manager that carries
			// both GameStatusMng and GamePlayMng.
			if(GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>().getPPTutorial() <= 5)
			{
				GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>().setPPTutorial(6);
				GameObject.FindWithTag("Manager").GetComponent<GamePlayMng>().closeTutoArrow();
			}
			setFadeInOut(2);
			break;
		}
	}
}
