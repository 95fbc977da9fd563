/*
 * Plays a nine-step dialogue that opens with both portraits up and the speaker name hidden, then
 * reveals the name at step 1. Awake caches the name box, a Choco child and the Illust sprite
 * holder under this popup. changeStory advances iTapNo per call and applies one step. At step 7
 * the Choco child is hidden while the illustration switches to "Story04_2", and step 9 ends with
 * setFadeInOut(4).
 */
using UnityEngine;

/// <summary>
/// PopUpStory04
/// A Script that plays a story PopUp dialogue.
/// </summary>
public class PopUpStory04 : PopUpStory{
	/// <summary>
	/// Holds the child "Text/NameTextBox", which is toggled together with the inherited
	/// goCharNameText so the label and box appear or vanish as a pair.
	/// </summary>
	GameObject goCharNameTextBox;
	GameObject goChoco;
	GameObject goIllust;

	/// <summary>
	/// 初期化処理.
	/// </summary>
	void Awake()
	{
		initObj();
		AdsManager.instance.ctrlShowIcon(1,false);
		// Each path must exist under this object, because FindChild returns null otherwise and
		// reading gameObject then throws.
		goCharNameTextBox = transform.FindChild ("Text/NameTextBox").gameObject;
		goChoco = transform.FindChild ("Illust/Choco").gameObject;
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
		goCharNameText.SetActive (false);
		// Both stay hidden until step 1 turns them on, and Start sets no name or text.
		goCharNameTextBox.SetActive (false);
		changePrince(true, true, "Chara_Ouji_Me1");
		changeKerai(true, true, "Chara_Kerai_Me1");
		GameStatusMng.bStoryActiveFlg = true;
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
			goCharNameText.SetActive (true);
			goCharNameTextBox.SetActive (true);
			changeTextName("Prince");
			changePrince(true, true, "Chara_Ouji_Me1");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeText ("シンデレラからチョコが\n届いているぞ\nハートに星に花型に・・すごいな");
			break;
		case 2:
			changeTextName("Kerai");
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeText ("いけませんよ王子様\nシンデレラがヤンデレなことを\nお忘れですか");
			break;
		// Steps 3 and 4 change only the text, so Kerai stays named and posed as in step 2.
		case 3:
			changeText ("ヤンデレは手作りチョコに\n自分の髪の毛や血液などを入れて");
			break;
		case 4:
			changeText ("相手に自分の一部を\n食べてもらうのです");
			break;
		case 5:
			jump("Prince");
			goKerai.SetActive (true);
			changePrince(true, true, "Chara_Ouji_Bikkuri");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeTextName("Prince");
			changeText ("なにっ!\nついつい食べてしまうところだった");
			break;
		case 6:
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, false, "Chara_Kerai_Go");
			changeTextName("Kerai");
			changeText ("王子様・・！恐ろしいまじないには\nまじないを！");
			break;
		case 7:
			jump("Kerai");
			// Hides the Choco child in the same step that its parent Illust switches to
			// "Story04_2".
			goChoco.SetActive(false);
			goIllust.GetComponent<UISprite>().spriteName = "Story04_2";
			changeText ("王家に伝わる魔方の蔵で\nネズミを召喚する\n儀式を始めましょう！");
			break;
		case 8:
			changePrince(true, true, "Chara_Ouji_Gaan");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeTextName("Prince");
			changeText ("城にネズミ生産の施設が\n増えてゆく・・");
			break;
		case 9:
			setFadeInOut(4);
			break;
		}
	}
}
