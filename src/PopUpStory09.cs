/*
 * Plays a ten-step dialogue that opens with both portraits shaking under looping iTween moves and
 * ends with setFadeInOut(9). Start begins the shake on goKerai and goPrince. Steps 1 and 2 change
 * only the text while the shake runs, and step 3 stops both tweens. Each changeStory call raises
 * iTapNo by one before the switch picks the step.
 */
using UnityEngine;

/// <summary>
/// PopUpStory09
/// A Script that plays a story PopUp dialogue.
/// </summary>
public class PopUpStory09 : PopUpStory{
	/// <summary>
	/// Target x for the shake tween. No local-space option is passed to iTween.MoveTo, so this is a
	/// world position.
	/// </summary>
	float shakeXPos = 0.02f;
	/// <summary>
	/// Duration of one leg of the ping-pong. Each object moves to x = 0.02 in 0.01 s and back in
	/// another 0.01 s, so one full shake takes 0.02 s.
	/// </summary>
	float shakeTime = 0.01f;

	/// <summary>
	/// 初期化処理.
	/// </summary>
	void Awake()
	{
		initObj();
		AdsManager.instance.ctrlShowIcon(1,false);
	}
	
	/// <summary>
	/// 初期設定処理.
	/// </summary>
	void Start()
	{
		SoundManager.Instance.PlayBGM((int)SoundManager.NameBGM.Story);//BGM再生
		GameStatusMng.bStoryActiveFlg =  true;
		//吹き出し
		goStoryText.SetActive(true);
		//アイコン
		changePrince(true, false, "Chara_Ouji_Watch");
		changeKerai(true, false, "Chara_Kerai_Watch");
		changeTextName("Double");
		changeText ("う・・うう・・");
		// pingPong repeats until stopped, so the shake runs until iTween.Stop in step 3 and keeps
		// running if that step is never reached.
		iTween.MoveTo(goKerai,iTween.Hash("x",shakeXPos,"looptype", iTween.LoopType.pingPong,"time",shakeTime));
		iTween.MoveTo(goPrince,iTween.Hash("x",shakeXPos,"looptype", iTween.LoopType.pingPong,"time",shakeTime));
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
			changeText ("シンデレラがどんどん\n恐ろしい姿に・");
			break;
		case 2:
			changeText ("もう、ネズミに\nシンデレラを止めることは\nできないのか・");
			break;
		case 3:
			// iTween.Stop on an object ends every iTween on it, not only the shake, before the new
			// portraits are set.
			iTween.Stop(goKerai);
			iTween.Stop(goPrince);
			changePrince(false, true, "Chara_Ouji_Gaan");
			changeKerai(true, false, "Chara_Kerai_Me1");
			changeTextName("Kerai");
			changeText ("王子様・・もう、\nふつうのネズミにシンデレラを\n止めることは不可能でしょう");
			break;
		case 4:
			changeText ("シンデレラを止められるのは\nいうなれば・・\n「愛」です！");
			break;
		case 5:
			changeText ("歪んだ「愛」には\n真実の「愛」です！");
			break;
		case 6:
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, false, "Chara_Kerai_Go");
			changeText ("ネズミたちの家族愛・・\n恋人愛を見せつけて");
			break;
		case 7:
			jump ("Kerai");
			changePrince(false, true, "Chara_Ouji_Me1");
			changeKerai(true, false, "Chara_Kerai_Genki");
			changeText ("本当の愛とはなんなのか\n分からせてあげましょう！！");
			break;
		case 8:
			changeKerai(true, false, "Chara_Kerai_Me1");
			changeText ("カップルや家族を\n集める場所・・");
			break;
		case 9:
			jump("Kerai");
			jump("Prince");
			changePrince(true, true, "Chara_Ouji_Genki");
			changeKerai(true, false, "Chara_Kerai_Genki");
			changeTextName("Double");
			changeText ("遊園地を作ろう！！");
			break;
		case 10:
			setFadeInOut(9);
			break;
		}
	}
}
