/*
 * Plays twenty-two steps in three parts: a named exchange, a letter shown with no portraits or
 * names, and a return to the exchange that ends with setFadeInOut(7). Awake caches the
 * illustration, the Letter child and the name box. changeStory advances iTapNo by one per call and
 * applies that step. Step 7 hides the name label, the name box and both portraits and shows the
 * letter. Step 14 undoes each of those five changes and also switches the illustration to "OP02",
 * so any step inserted between 7 and 14 should leave those objects alone.
 */
using UnityEngine;

/// <summary>
/// PopUpStory07.cs
/// A Script that plays a story PopUp dialogue.
/// </summary>
public class PopUpStory07 : PopUpStory{
	GameObject goIllust;
	GameObject goLetter;
	GameObject goCharNameTextBox;
	
	/// <summary>
	/// 初期化処理.
	/// </summary>
	void Awake()
	{
		initObj();
		AdsManager.instance.ctrlShowIcon(1,false);
		// All three lookups must succeed, because FindChild returns null for a missing path and
		// reading gameObject then throws.
		goLetter = transform.FindChild ("Illust/Letter").gameObject;
		goCharNameTextBox = transform.FindChild ("Text/NameTextBox").gameObject;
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
		changePrince(true, true, "Chara_Ouji_Urei");
		changeKerai(false, true, "Chara_Kerai_Me1");

		//テキスト
		changeTextName("Prince");
		changeText ("シンデレラはどうして\nこんなに頑張るのだろう・・");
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
			changePrince(false, true, "Chara_Ouji_Urei");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("どうしました、王子様？");
			break;
		case 2:
			changePrince(true, true, "Chara_Ouji_Urei");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeTextName("Prince");
			changeText ("一度会っただけなのに・・");
			break;
		case 3:
			// Only the text changes, so the Prince stays named and posed as in step 2.
			changeText ("もしかして、ぼくは運命の相手を\n遠ざけてしまっているのだろうか・・");
			break;
		case 4:
			jump("Kerai");
			changePrince(false, true, "Chara_Ouji_Urei");
			changeKerai(true, true, "Chara_Kerai_Ee");
			changeTextName("Kerai");
			changeText ("王子様・・？！まさか、\nシンデレラが運命の相手とでも？！");
			break;
		case 5:
			changePrince(true, true, "Chara_Ouji_Urei");
			changeKerai(false, true, "Chara_Kerai_Ee");
			changeTextName("Prince");
			changeText ("わかっている・・。\nでも、この先こんなにも\n愛してくれる女性はいるだろうか・・");
			break;
		case 6:
			changePrince(false, true, "Chara_Ouji_Urei");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("王子様・・そんな王子様に\n今日のシンデレラからの\n手紙を見せてあげましょう・・");
			break;
		case 7:
			// Also hides the inherited goCharNameText, goPrince and goKerai, so steps 8 to 13 run
			// with no name or portraits.
			goCharNameTextBox.SetActive (false);
			goCharNameText.SetActive (false);
			goPrince.SetActive (false);
			goKerai.SetActive (false);
			goLetter.SetActive (true);
			// The name is not changed here; it stays Kerai from step 6 but is hidden.
			changeText ("王子様\n王子様今日はおかあさまと\nおねえさまが天に召されたの");
			break;
		case 8:
			changeText ("おかあさまとおねえさまは\nいじわるだから・・\nいない方が王子様喜ぶと思って");
			break;
		case 9:
			changeText ("平気よ\n王子様のためならなんでもするの");
			break;
		case 10:
			// Steps 10 and 11 set the same text, so the line holds for one extra call.
			changeText ("王子様！王子様！王子様！\n王子様！王子様！王子様！");
			break;
		case 11:
			changeText ("王子様！王子様！王子様！\n王子様！王子様！王子様！");
			break;
		case 12:
			changeText ("王子様！大好きよ・・・\n・・・早く迎えに来て・・・");
			break;
		case 13:
			changeText ("・・・");
			break;
		case 14:
			// Reverses each visibility change made in step 7, so the letter is gone and the name
			// and portraits are back before this step's portrait calls.
			goCharNameTextBox.SetActive (true);
			goCharNameText.SetActive (true);
			goPrince.SetActive (true);
			goKerai.SetActive (true);
			goIllust.GetComponent<UISprite>().spriteName = "OP02";
			goLetter.SetActive (false);
			jump("Prince");
			changePrince(true, true, "Chara_Ouji_Bikkuri");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeTextName("Prince");
			changeText ("手、手をかけてしまったのか・・？！");
			break;
		case 15:
			changePrince(true, true, "Chara_Ouji_Ee");
			changeText ("こ、これはまずい・・\nヤンデレは家族をも\nネズミのごとく抹消するのか？！");
			break;
		case 16:
			changePrince(false, true, "Chara_Ouji_Ee");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("やっとヤンデレの怖さを\nお分かりになりましたか・・");
			break;
		case 17:
			// Kerai stays the speaker from step 16; only his sprite changes, to
			// "Chara_Kerai_Komari".
			changeKerai(true, true, "Chara_Kerai_Komari");
			changeText ("私たちにできることは\nネズミを送りつけてヤンデレを\n止めることだけ・・");
			break;
		case 18:
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeText ("先日、召喚術室の魔女が\n不思議な種の開発に成功しました");
			break;
		case 19:
			changeText ("その種は畑に植えるとネズミに\n成長するのです！");
			break;
		case 20:
			// Kerai's second argument turns false here and stays false in step 21.
			changeKerai(true, false, "Chara_Kerai_Go");
			jump("Kerai");
			changeText ("さあこのネズミの種を\nお城のお庭にばらまきましょう！");
			break;
		case 21:
			changePrince(true, true, "Chara_Ouji_Genki");
			changeKerai(false, false, "Chara_Kerai_Go");
			changeTextName("Prince");
			changeText ("そうだな、まかせろ！！");
			break;
		case 22:
			setFadeInOut(7);
			break;
		}
	}

}
