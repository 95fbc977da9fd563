/*
 * Plays a ten-step dialogue in which Start shows the Prince's opening line. Each changeStory call
 * then raises iTapNo by one and applies that step's portraits, speaker name, text and any jump.
 * Step 1 also replaces the illustration sprite, cached from the Illust child in Awake. Step 10
 * ends the sequence with setFadeInOut(3), and any later call still runs tapActive and increments
 * iTapNo but matches no case.
 */
using UnityEngine;

/// <summary>
/// PopUpStory03
/// A Script that plays a story PopUp dialogue.
/// </summary>
public class PopUpStory03 : PopUpStory{

	//イラスト
	GameObject goIllust;

	/// <summary>
	/// 初期化処理.
	/// </summary>
	void Awake()
	{
		initObj();
		AdsManager.instance.ctrlShowIcon(1,false);
		// Cached in Awake, which Unity calls before Start, so goIllust is ready by step 1. A
		// missing Illust child throws here.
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
		changeKerai(false, false, "Chara_Kerai_Watch");

		//テキスト
		changeTextName("Prince");
		changeText ("フゥ・・たくさん増えたな\nシンデレラもぼくのことを考えている\nヒマなんてなくなるだろう");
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
			goIllust.GetComponent<UISprite>().spriteName = "OP02";
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("王子様まさか・・これしきの数で\nヤンデレがあきらめると\nお思いですか・・？");
			break;
		case 2:
			// Kerai jumps, but there is no name or portrait call, so those stay as step 1 left
			// them.
			jump("Kerai");
			changeText ("ヤンデレは障害があれば\nあるほど燃えて燃えて\n焦げるほど恋焦がれるのです！！");
			break;
		case 3:
			jump("Prince");
			changePrince(true, true, "Chara_Ouji_Bikkuri");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeTextName("Prince");
			changeText ("ええっ？！\nじゃあ障害を作っては\nよけい駄目なのでは・・");
			break;
		case 4:
			changePrince(false, true, "Chara_Ouji_Ee");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("ヤンデレも人間です\nヤンデレの限界を超える\n障害を作り上げればよいのです");
			break;
		case 5:
			changePrince(true, true, "Chara_Ouji_Ee");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeTextName("Prince");
			changeText ("えええ・・");
			break;
		case 6:
			jump("Kerai");
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("とはいえ、我が国に住んでいる\nネズミだけでは限界・・");
			break;
		case 7:
			changeText ("そこでネズミを操ることができる\n人間を見つけてきました！");
			break;
		case 8:
			// Kerai's second argument is false here, unlike in steps 1 to 6, while the name stays
			// Kerai from step 6.
			jump("Kerai");
			changeKerai(true, false, "Chara_Kerai_Genki");
			changeText ("その名もハーメルン\n彼は自前の笛を吹くことで\nネズミを呼び出すことができるのです");
			break;
		case 9:
			changeKerai(true, false, "Chara_Kerai_Go");
			changeText ("早速ハーメルンを雇って\n周りの国からネズミを連れてきて\nもらいましょう！");
			break;
		case 10:
			setFadeInOut(3);
			break;
		}
	}
}
