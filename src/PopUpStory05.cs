/*
 * Plays a seven-step dialogue that opens on the Prince, switches to Kerai at step 3 and back at
 * step 6, and closes with setFadeInOut(5). Awake caches the Illust child, and step 4 switches it
 * to the "Story05" sprite. Every changeStory call raises iTapNo by one before the switch picks a
 * step.
 */
using UnityEngine;

/// <summary>
/// PopUpStory05
/// A Script that plays a story PopUp dialogue.
/// </summary>
public class PopUpStory05 : PopUpStory{
	//イラスト
	GameObject goIllust;
	
	/// <summary>
	/// 初期化処理.
	/// </summary>
	void Awake()
	{
		initObj();
		AdsManager.instance.ctrlShowIcon(1,false);
		goIllust = transform.FindChild ("Illust").gameObject;
	}

	/// <summary>
	/// 初期設定処理.
	/// </summary>
	void Start()
	{
		SoundManager.Instance.PlayBGM((int)SoundManager.NameBGM.Story);//BGM再生
		//吹き出し
		changeTextName("Prince");
		goStoryText.SetActive (true);
		
		//アイコン
		changePrince(true, false, "Chara_Ouji_Watch");
		changeKerai(false, true, "Chara_Kerai_Me1");

		//テキスト
		changeTextName("Prince");
		changeText ("フッフッフ・・");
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
		// Steps 1 and 2 set only text, so the Prince stays named and posed as Start left him.
		case 1:
			changeText ("シンデレラの家がネズミで\n埋め尽くされてきているぞ");
			break;
		case 2:
			changeText ("ネズミたちもこんなに仲間を\n増やせてうれしいはず・・");
			break;
		case 3:
			jump ("Kerai");
			changePrince(false, false, "Chara_Ouji_Watch");
			changeKerai(true, false, "Chara_Kerai_Go");
			changeTextName("Kerai");
			changeText ("王子様！王子様！\n朗報でございます！");
			break;
		case 4:
			// The sprite changes in the same call as the portrait flags, so both update together.
			goIllust.GetComponent<UISprite>().spriteName = "Story05";
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeText ("先日交渉しておりました\n海の向こうの大国と\n貿易が決定いたしました！");
			break;
		case 5:
			changeText ("海の向こうに住むネズミを\n輸入するネズミ貿易です！");
			break;
		case 6:
			changePrince(true, true, "Chara_Ouji_Genki");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeTextName("Prince");
			changeText ("素晴らしい！さすが我が国の交渉力だ！\nさあシンデレラに追い打ちをかけるぞ！\n貿易スタートだ！");
			break;
		case 7:
			setFadeInOut(5);
			break;
		}
	}
}
