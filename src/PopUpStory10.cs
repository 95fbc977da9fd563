/*
 * Plays a nine-step closing dialogue with the EndStory music instead of the Story track used by
 * the other story scripts. Awake caches the Illust child, and step 2 switches it to "OP03". Each
 * changeStory call raises iTapNo by one and applies one step, and step 9 ends through
 * setFadeInOut(10).
 */
using UnityEngine;

/// <summary>
/// PopUpStory10
/// A Script that plays a story PopUp dialogue.
/// </summary>
public class PopUpStory10 : PopUpStory{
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
		SoundManager.Instance.PlayBGM((int)SoundManager.NameBGM.EndStory);//BGM再生
		GameStatusMng.bStoryActiveFlg =  true;
		//吹き出し
		goStoryText.SetActive(true);
		//アイコン
		changePrince(true, true, "Chara_Ouji_toron");
		changeKerai(false, false, "Chara_Kerai_Me1");
		changeTextName("Prince");
		changeText ("ネズミを増やして、増やして・・");
	}
	
	/// <summary>
	/// テキストを変更する.
	/// </summary>
	void changeStory()
	{
		tapActive ();
		iTapNo++;
		switch(iTapNo){
		// Steps 1 to 3 change only the text and the illustration, so the Prince stays the speaker
		// as Start set him.
		case 1:
			changeText ("シンデレラの家は、おそろしいほど\nネズミでいっぱいなのに・・");
			break;
		case 2:
			goIllust.GetComponent<UISprite>().spriteName = "OP03";
			changeText ("シンデレラはぼくだけを\n見つめてくる・・");
			break;
		case 3:
			changeText ("もうシンデレラの好きに\nさせたらいいんじゃないか・・");
			break;
		case 4:
			changePrince(false, true, "Chara_Ouji_toron");
			changeKerai(true, true, "Chara_Kerai_Komari");
			changeTextName("Kerai");
			changeText ("王子様・・");
			break;
		case 5:
			changePrince(true, true, "Chara_Ouji_toron");
			changeKerai(false, true, "Chara_Kerai_Komari");
			changeTextName("Prince");
			changeText ("今度生まれ変わったら・・\nヤンデレのいない世界に・・");
			break;
		case 6:
			// Only the text changes, so the name and portraits are left as step 5 set them.
			changeText ("……………………\n…………………");
			break;
		case 7:
			changePrince(false, true, "Chara_Ouji_toron");
			changeKerai(true, false, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("・・・ん・・？");
			break;
		case 8:
			// Both first arguments are true under the name "Double", the same pattern as the joint
			// lines in the earlier story scripts.
			changePrince(true, true, "Chara_Ouji_E");
			changeKerai(true, false, "Chara_Kerai_Me1");
			changeTextName("Double");
			changeText ("シンデレラの家の周りに・・？！\nあれは・・！");
			break;
		case 9:
			setFadeInOut(10);
			break;
		}
	}
}
