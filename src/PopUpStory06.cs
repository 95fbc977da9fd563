/*
 * Plays a ten-step dialogue that opens with the Prince jumping, includes one unnamed step where a
 * Rose child appears, and ends with setFadeInOut(6). Awake caches the Rose child and the name box.
 * changeStory advances iTapNo per call and applies each step's portraits, name and text. Step 2
 * hides the name label and box and step 3 shows them again, so any step added between them appears
 * without a speaker name.
 */
using UnityEngine;

/// <summary>
/// PopUpStory06
/// A Script that plays a story PopUp dialogue.
/// </summary>
public class PopUpStory06 : PopUpStory{
	GameObject goRose;
	GameObject goCharNameTextBox;

	/// <summary>
	/// 初期化処理.
	/// </summary>
	void Awake()
	{
		initObj();
		AdsManager.instance.ctrlShowIcon(1,false);
		goRose = transform.FindChild ("Illust/Rose").gameObject;
		goCharNameTextBox = transform.FindChild ("Text/NameTextBox").gameObject;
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
		changePrince(true, true, "Chara_Ouji_Bikkuri");
		changeKerai(false, true, "Chara_Kerai_Me1");

		//テキスト
		changeTextName("Prince");
		changeText ("う、うわああ！");
		// Start ends on a Prince jump and step 1 follows with a Kerai jump, so each of the first
		// two lines comes with a jump.
		jump ("Prince");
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
			// Sets the inherited Prince object active before this step's portrait calls.
			goPrince.SetActive (true);
			jump("Kerai");
			changePrince(false, true, "Chara_Ouji_Bikkuri");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("どうしました王子様！");
			break;
		case 2:
			// No later step hides Rose, so it stays active for the rest of the sequence.
			goRose.SetActive (true);
			// Both name elements go off together for this line and come back together in step 3.
			// The name value itself is still Kerai from step 1.
			goCharNameText.SetActive(false);
			goCharNameTextBox.SetActive (false);
			changePrince(false, true, "Chara_Ouji_Bikkuri");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeText ("ドサッ！");
			break;
		case 3:
			goCharNameText.SetActive(true);
			goCharNameTextBox.SetActive (true);
			changePrince(true, true, "Chara_Ouji_Urei");
			changeTextName("Prince");
			changeText ("もう嫌だ、どうしてぼくが\nこんな目に\n合わなければならないんだ・・");
			break;
		case 4:
			changeText ("あの、あの舞踏会さえなければ・・");
			break;
		case 5:
			changePrince(false, true, "Chara_Ouji_Urei");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("しかし、舞踏会を憎んでも\n仕方ありません・・");
			break;
		case 6:
			changeText ("王子様が素晴らしい女性に\n出会うため開かれた\n出会いの場・・");
			break;
		case 7:
			// Step 7 sets only text. Step 8 then sets Kerai's second argument to false while the
			// name stays Kerai.
			changeText ("・・");
			break;
		case 8:
			changeKerai(true, false, "Chara_Kerai_Genki");
			changeText ("そうだ、思いつきましたぞ王子様。\nネズミたちにも出会いの場を\nつくってあげるのです！");
			break;
		case 9:
			jump ("Prince");
			changePrince(true, true, "Chara_Ouji_Bikkuri");
			changeKerai(false, false, "Chara_Kerai_Genki");
			changeTextName("Prince");
			changeText ("ま、まさか・・");
			break;
		case 10:
			setFadeInOut(6);
			break;
		}
	}
}
