/*
 * Plays a twelve-step dialogue between the Prince and Kerai, with one switch of the illustration
 * and a final speaker shown through Kerai's portrait slot as "Chara_Nezumi". Awake caches the
 * Illust child, and Start sets bStoryActiveFlg before the first line. Each changeStory call raises
 * iTapNo by one and applies that step, and step 12 closes with setFadeInOut(8).
 */
using UnityEngine;


/// <summary>
/// PopUpStory08
/// A Script that plays a story PopUp dialogue.
/// </summary>
public class PopUpStory08 : PopUpStory{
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
		// Set before the opening text rather than after it, as in the earlier story scripts;
		// nothing later in this method reads it.
		GameStatusMng.bStoryActiveFlg =  true;
		//吹き出し
		goStoryText.SetActive(true);
		//アイコン
		changePrince(true, true, "Chara_Ouji_Genki");
		changeKerai(false, true, "Chara_Kerai_Me1");
		//テキスト
		changeTextName("Prince");
		changeText ("家来、家来よ！");
		jump("Prince");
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
			changePrince(false, true, "Chara_Ouji_Genki");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("どうしました？王子様");
			break;
		case 2:
			// Steps 2 and 3 both jump the Prince and repeat his portrait calls, so each of his two
			// lines starts with a jump.
			jump ("Prince");
			changePrince(true, true, "Chara_Ouji_Genki");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeTextName("Prince");
			changeText ("このあいだ開かれた舞踏会で\nすごくかわいい娘に出会ったんだ！");
			break;
		case 3:
			jump ("Prince");
			changePrince(true, true, "Chara_Ouji_Genki");
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeText ("歳も同じで、話も合うのだ！\n私はこの娘に決めたぞ！");
			break;
		case 4:
			changePrince(false, true, "Chara_Ouji_Genki");
			changeKerai(true, true, "Chara_Kerai_Namida");
			changeTextName("Kerai");
			changeText ("王子様・・王子様についに春が・・\n私は嬉しゅうございます・・！");
			break;
		case 5:
			// Both characters jump and the name becomes "Double" in the same step that the
			// illustration changes to "Story08".
			goIllust.GetComponent<UISprite>().spriteName = "Story08";
			jump ("Prince");
			jump("Kerai");
			changePrince(true, true, "Chara_Ouji_E");
			changeKerai(true, true, "Chara_Kerai_Me1");
			changeTextName("Double");
			changeText ("！！");
			break;
		case 6:
			// Only Kerai's first argument drops to false; the Prince keeps his step 5 sprite and
			// flags through step 8.
			changeKerai(false, true, "Chara_Kerai_Me1");
			changeTextName("Prince");
			changeText ("これは・・ネズミの天使？！");
			break;
		case 7:
			changeText ("あそこに見えるのはネズミの天国じゃないか？！");
			break;
		case 8:
			changeText ("ネズミの天使たちが・・\n祝福してくれている！！");
			break;
		case 9:
			changePrince(true, true, "Chara_Ouji_Genki");
			changeText ("ありがとうネズミの天使たちよ・・\n君たちのおかげで、シンデレラを\nもう少しで参らせることができるだろう・・");
			break;
		case 10:
			changeText ("その調子でシンデレラを\nくいとめてくれ！！");
			break;
		case 11:
			changePrince(false, true, "Chara_Ouji_Genki");
			// Kerai's slot now shows "Chara_Nezumi" under the name "Nezumi", so a third speaker
			// reuses the existing Kerai portrait object.
			changeKerai(true, false, "Chara_Nezumi");
			changeTextName("Nezumi");
			jump ("Kerai");
			changeText ("？！");
			break;
		case 12:
			setFadeInOut(8);
			break;
		}
	}
}
