/*
 * Runs a short scripted exchange between the Prince and Kerai portraits as a popup. Unity calls
 * Awake before Start, so initObj and the ad icon call are done before Start shows the music and
 * the opening line. Each later call to changeStory advances iTapNo by one and applies the step for
 * the new value. Step 6 ends the sequence through setFadeInOut(1).
 */
using UnityEngine;

/// <summary>
/// PopUpStory01
/// A Script that plays a story PopUp dialogue.
/// </summary>
public class PopUpStory01 : PopUpStory {

	/// <summary>
	/// 初期化処理.
	/// </summary>
	void Awake()
	{
		initObj();
		// Every story popup in this set makes this call with the same arguments, 1 and false.
		AdsManager.instance.ctrlShowIcon(1,false);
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
		changePrince(false, false, "Chara_Ouji_Watch");
		changeKerai(true, false, "Chara_Kerai_Watch");
	
		//テキスト
		changeTextName("Kerai");
		changeText ("王子様、\nネズミは着々と増えていますね");
		// Raised only once the opening line is set, and none of these story scripts clears it.
		GameStatusMng.bStoryActiveFlg =  true;
	}
	
	
	/// <summary>
	/// テキストを変更する.
	/// </summary>
	void changeStory()
	{
		// tapActive runs before the counter moves, so it runs on every call, including calls past
		// the last case, which match nothing.
		tapActive ();
		iTapNo++;
		switch(iTapNo){
		case 1:
			changePrince(true, false, "Chara_Ouji_Watch");
			changeKerai(false, false, "Chara_Kerai_Watch");
			changeTextName("Prince");
			changeText ("うむネズミたちには\n悪いがシンデレラの足止めに\nなってもらおう");
			break;
		case 2:
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, false, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("しかし王子様、シンデレラの家に\n住むネズミがみんな退治されて\nしまえば");
			break;
		case 3:
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, false, "Chara_Kerai_Me1");
			changeText("シンデレラは王子様の\n元へやってくるかもしれません");
			break;
		case 4:
			jump("Kerai");
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, false, "Chara_Kerai_Go");
			changeText("もっとたくさんのネズミが必要です\nさあ一緒に、下水道へ向かい\n家のだんろに道をつなぎましょう！");
			break;
		case 5:
			changePrince(true, true, "Chara_Ouji_Utsu");
			changeKerai(false, false, "Chara_Kerai_Go");
			changeTextName("Prince");
			changeText ("えっ・・・");
			break;
		case 6:
			setFadeInOut(1);
			break;
		}
	}
}
