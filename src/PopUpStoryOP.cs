/*
 * Plays the opening story as a sequence of pages advanced by taps, on top of PopUpStory, whose
 * inherited character objects, text objects, tap button, iTapNo counter and change helpers it
 * drives. Awake caches the illustration, the letter and the text-box children, the UI root and the
 * GameStatusMng. Start sets up page 0, and each call to changeStory raises iTapNo by one and
 * applies that page's sprite, visibility, character and text changes. Pages 11 and 21 disable taps
 * and start waitForBlack, which advances the story itself partway through the fade. The last page
 * reports the opening as finished to GameStatusMng.
 */
using UnityEngine;
using System.Collections;
using MyLibrary;

public class PopUpStoryOP : PopUpStory {

	/////////////////////////////////////////////////
	//					private var
	/////////////////////////////////////////////////
	private GameObject			goIllust			= null;
	/// <summary>
	/// Sprite of the Illust child; swapping its spriteName between OP01, OP02 and OP03 changes the
	/// picture behind the dialogue.
	/// </summary>
	private UISprite			uisIllust			= null;
	private GameObject			goCharNameTextBox	= null;
	private GameObject			goStoryTextBox		= null;
	/// <summary>
	/// A child of the illustration rather than of this object, so Awake finds it through goIllust;
	/// it is hidden in Start and shown from page 26.
	/// </summary>
	private GameObject			goLetter			= null;

	/// <summary>
	/// Holds a Flash instance only inside actFlash, which clears it right after parenting.
	/// </summary>
	private GameObject			goFlash				= null;
	private GameObject			goUI				= null;
	/// <summary>
	/// Non-null only while waitForBlack runs; cleared after the fade object is destroyed.
	/// </summary>
	private GameObject			goBlack				= null;

	/// <summary>
	/// Looked up once in Awake and used only on the final page.
	/// </summary>
	private GameStatusMng		gsMng = null;			// ゲームステータス管理スクリプト


	/////////////////////////////////////////////////
	//				MonoBehaviour
	/////////////////////////////////////////////////

//	生成時処理
	void Awake(){
		// Runs before the lookups below, which use FindChild paths, so a renamed or missing child
		// makes the .gameObject access throw.
		initObj();
		goIllust			= transform.FindChild("Illust").gameObject;
		uisIllust			= goIllust.GetComponent<UISprite>();
		goLetter			= goIllust.transform.FindChild("Letter").gameObject;
		goCharNameTextBox	= transform.FindChild("Text/NameTextBox").gameObject;
		goStoryTextBox		= transform.FindChild("Text/StoryTextBox").gameObject;

		// Parent for the fade overlay in waitForBlack; GameObject.Find returns null if no active
		// object has this name.
		goUI				= GameObject.Find("UI");
		// Needs an object tagged Manager that carries a GameStatusMng.
		gsMng				= GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>();	// ゲームステータス管理スクリプト
	}

	void Start(){
		AdsManager.instance.ctrlShowIcon(1, false);
		SoundManager.Instance.PlayBGM((int)SoundManager.NameBGM.Opening);
		// Page 0: only the narration text is visible, and the characters, letter and name box stay
		// hidden until page 3 turns them on; the first changeStory call moves to page 1.
		uisIllust.spriteName	= "OP01";
		goStoryText.SetActive(true);
		goPrince.SetActive(false);
		goKerai.SetActive(false);
		goLetter.SetActive(false);
		goCharNameText.SetActive(false);
		goCharNameTextBox.SetActive(false);
		changeText("むかしむかし、あるところに\nりっぱな王国がありました。");
	}

	/// <summary>
	/// Spawns the fade overlay under the UI root, advances one page after 1 s, then after another
	/// second removes the overlay and re-enables taps.
	/// </summary>
	IEnumerator waitForBlack(){
		goBlack = MyMethod.setInstantiate("BlackFadeInOut");
		MyMethod.setParrent(ref goBlack, ref goUI, Vector3.one, Vector3.one, "Under");
		yield return new WaitForSeconds(1f);
		// Moves iTapNo from 11 to 12, or from 21 to 22, while the overlay still exists, so pages
		// 12 and 22 are reached only through this coroutine.
		changeStory();
		yield return new WaitForSeconds(1f);
		goBlack.GetComponent<TweenAlpha>().enabled	= false;
		Destroy(goBlack);
		goBlack = null;
		// Frees assets that are no longer referenced after the overlay is gone.
		Resources.UnloadUnusedAssets();
		// Re-enables the taps that pages 11 and 21 disabled, so no page can be skipped while the
		// fade runs.
		bcTapBtn.enabled	= true;
	}

	/// <summary>
	/// Each call creates a separate Flash object under the illustration; dropping the reference
	/// means nothing here destroys it later.
	/// </summary>
	void actFlash(){
		goFlash = MyMethod.setInstantiate("Flash");
		MyMethod.setParrent(ref goFlash, ref goIllust, "Under");
		goFlash = null;
	}
	void actKyoro(){
		StartCoroutine("waitForKyoro");
	}
	/// <summary>
	/// Mirrors the prince about the Y axis at x = 383.4 for 0.3 s. It then puts him back at the
	/// origin with no rotation, whatever his earlier position was.
	/// </summary>
	IEnumerator waitForKyoro(){
		goPrince.transform.rotation	= Quaternion.Euler(0f, -180f, 0f);
		goPrince.transform.localPosition	= new Vector3(383.4f, 0f, 0f);

		yield return new WaitForSeconds(0.3f);
		goPrince.transform.rotation	= Quaternion.Euler(0f, 0f, 0f);
		goPrince.transform.localPosition	= new Vector3(0f, 0f, 0f);
	}

	/////////////////////////////////////////////////
	//				Story (chap1)
	/////////////////////////////////////////////////
	void changeStory(){

		// Runs on every page change, including the ones waitForBlack makes.
		tapActive();	// タップ制御

		// Page 0 is shown by Start, so the first call lands on case 1; values past 45 match no
		// case and change nothing.
		iTapNo++;

		switch(iTapNo){
			case 1:
				changeText("大自然に囲まれ\n隣国との交流も盛んな\nりっぱな王国でした。");
			break;
			case 2:
				changeText("そんな王国にはひとつの\n悩みがありました。");
			break;
			case 3:
				uisIllust.spriteName	= "OP02";
				goCharNameText.SetActive(true);
				goCharNameTextBox.SetActive(true);
				goPrince.SetActive(true);
				goKerai.SetActive(true);
				// On dialogue pages the speaker's first flag is true and the listener's is false,
				// matching the name set by changeTextName.
				changePrince(true, true, "Chara_Ouji_Urei");
				changeKerai(false, true, "Chara_Kerai_Me1");
				changeTextName("Prince");
				changeText("はあ・・今日の舞踏会でも\nいい娘は見つからなかった・・");
			break;
			case 4:
				jump("Kerai");
				changePrince(false, true, "Chara_Ouji_Urei");
				changeKerai(true, true, "Chara_Kerai_Me1");
				changeTextName("Kerai");
				changeText("王子様・・\n王子様もそろそろ18歳・・");
			break;
			case 5:
				changeText("早くお相手を\n決めていただかないと・・");
			break;
			case 6:
				changeTextName("Prince");
				changePrince(true, true, "Chara_Ouji_E");
				changeKerai(false, true, "Chara_Kerai_Me1");
				changeText("でも、ピンとくる相手が\nいないんだ！");
			break;
			case 7:
				changeTextName("Kerai");
				changePrince(false, true, "Chara_Ouji_E");
				changeKerai(true, true, "Chara_Kerai_Me1");
				changeText("はあ・・そんなこと言ってるから\nいつまでも相手ができないのですぞ。");
			break;
			case 8:
				jump("Prince");
				changeTextName("Prince");
				changePrince(true, true, "Chara_Ouji_E");
				changeKerai(false, true, "Chara_Kerai_Me1");
				changeText("うるさい！ぼくは、運命の\n相手だと思う娘が現れなければ\n結婚なんてしないぞ。");
			break;
			case 9:
				changeText("もっといろんな家から\nぼくにふさわしい娘を\n連れてきてくれ！");
			break;
			case 10:
				changeTextName("Kerai");
				changePrince(false, true, "Chara_Ouji_E");
				changeKerai(true, true, "Chara_Kerai_Komari");
				changeText("やれやれ・・\nどこかに王子様に似合う娘は\nいないことか・・");
			break;
			case 11:
				// Taps stay off until waitForBlack re-enables them, and that coroutine itself
				// calls changeStory to show page 12.
				bcTapBtn.enabled	= false;
				StartCoroutine("waitForBlack");
			break;
			case 12:
				// Night scene title: the names and both characters are hidden again until page 13.
				goCharNameText.SetActive(false);
				goCharNameTextBox.SetActive(false);
				goPrince.SetActive(false);
				goKerai.SetActive(false);
				changeText("～その日の夜～");
			break;
			case 13:
				goCharNameText.SetActive(true);
				goCharNameTextBox.SetActive(true);
				goPrince.SetActive(true);
				goKerai.SetActive(true);
				changeTextName("Kerai");
				changePrince(false, true, "Chara_Ouji_Me1");
				changeKerai(true, true, "Chara_Kerai_Me1");
				changeText("今日も、いろんな貴族の\n家に声をかけて\n年頃の娘を舞踏会に招待しましたぞ。");
			break;
			case 14:
				// Starts the 0.3 s mirror coroutine; this page's prince changes are applied in the
				// same call.
				actKyoro();
				changeTextName("Prince");
				changePrince(true, true, "Chara_Ouji_Genki");
				changeKerai(false, true, "Chara_Kerai_Me1");
				changeText("ようし、\n今日こそ運命の娘と・・");
			break;
			case 15:
				// Only the prince stays visible while the illustration switches to OP03 with a
				// flash.
				goKerai.SetActive(false);
				jump("Prince");
				uisIllust.spriteName	= "OP03";
				actFlash();
				changePrince(true, true, "Chara_Ouji_Gaan");
				changeText("・・・？！");
			break;
			case 16:
				actFlash();
				goCharNameText.SetActive(false);
				goCharNameTextBox.SetActive(false);
				changeText("王子様・・");
			break;
			case 17:
				goCharNameText.SetActive(true);
				goCharNameTextBox.SetActive(true);
				changeTextName("Prince");
				changePrince(true, true, "Chara_Ouji_Gaan");
				changeText("あ・・あの・・\n(どうしよう、なんだこの娘は・・)");
			break;
			case 18:
				changeText("(すごいグイグイくるぞ・・！\n仕方ない・・)");
			break;
			case 19:
				changePrince(true, true, "Chara_Ouji_Utsu");
				changeText("ぼ・・、僕と踊りませんか？");
			break;
			case 20:
				goCharNameText.SetActive(false);
				goCharNameTextBox.SetActive(false);
				changeText("・・・はい・・！");
			break;
			case 21:
				// Same fade handoff as page 11; page 22 follows from the coroutine.
				bcTapBtn.enabled	= false;
				StartCoroutine("waitForBlack");
			break;
			case 22:
				goCharNameText.SetActive(true);
				goCharNameTextBox.SetActive(true);
				changeTextName("Prince");
				uisIllust.spriteName	= "OP02";
				changePrince(true, true, "Chara_Ouji_Gaan");
				changeText("はあ・・\n嵐のような娘だった・・");
			break;
			case 23:
				changeText("あれから、踊りで振り回され\n時間だと突然突き倒し\nガラスのくつを落として去っていった・・");
			break;
			case 24:
				changePrince(true, true, "Chara_Ouji_Genki");
				changeText("ものすごく強引だったが\nまあ・・・\nなかなかかわいかったな");
			break;
			case 25:
				jump("Kerai");
				goKerai.SetActive(true);
				changeTextName("Kerai");
				changePrince(false, true, "Chara_Ouji_Me1");
				changeKerai(true, true, "Chara_Kerai_Me1");
				changeText("王子様、舞踏会に来ていた\n娘から手紙が届いておりました！");
			break;
			case 26:
				// Shows the letter with a single space as the story text, so the page has no
				// narration.
				goLetter.SetActive(true);
				goCharNameText.SetActive(false);
				goCharNameTextBox.SetActive(false);
				changePrince(true, true, "Chara_Ouji_Me1");
				changeKerai(true, true, "Chara_Kerai_Me1");
				changeText(" ");
			break;
			case 27:
				goCharNameText.SetActive(true);
				goCharNameTextBox.SetActive(true);
				changeTextName("Prince");
				changeKerai(false, true, "Chara_Kerai_Me1");
				changeText("ガラスのくつ・・？\nあの時の娘か・・");
			break;
			case 28:
				goCharNameText.SetActive(false);
				goCharNameTextBox.SetActive(false);
				goPrince.SetActive(false);
				goKerai.SetActive(false);
				// Pages 28 to 33 read out the letter with the characters and the name box hidden;
				// page 34 shows them again.
				changeText("拝啓　王子様\nああ王子様\nあの日から私の心は");
			break;
			case 29:
				changeText("暖炉の火のごとく\nメラメラと明るい炎が\n灯っていますの");
			break;
			case 30:
				changeText("暖炉の火は薪を入れれば\nさらに暖かくなるけど");
			break;
			case 31:
				changeText("王子様のことを考えるだけで\n私は暖かくなれるわ");
			break;
			case 32:
				changeText("昨夜のことは忘れないわ\n王子様から誘ってくれるなんて\n思わなかった");
			break;
			case 33:
				changeText("あの・・次のデートは\n私のおうちでなんて\nどうかしら・・？待ってます");
			break;
			case 34:
				goCharNameText.SetActive(true);
				goCharNameTextBox.SetActive(true);
				goPrince.SetActive(true);
				goKerai.SetActive(true);
				// Both characters speak at once, so both first flags are true.
				changeTextName("Double");
				changePrince(true, true, "Chara_Ouji_Gaan");
				changeKerai(true, true, "Chara_Kerai_Komari");
				changeText("うわぁ・・・");
			break;
			case 35:
				changeTextName("Prince");
				changePrince(true, true, "Chara_Ouji_Ee");
				changeKerai(false, true, "Chara_Kerai_Me1");
				changeText("なんだこの手紙は！\nぼくはあの娘と恋人になった\nつもりはないぞ！");
			break;

			case 36:
				changeTextName("Kerai");
				changePrince(false, true, "Chara_Ouji_Ee");
				changeKerai(true, true, "Chara_Kerai_Me1");
				changeText("王子様これは・・\nヤンデレというやつですね。");
			break;
			case 37:
				changeText("ヤンデレとは、\n相手を愛するあまりに\n病んでしまった状態のことです。");
			break;
			case 38:
				changeText("きっとこのシンデレラという娘も、\n王子様に一目ぼれして");
			break;
			case 39:
				changeText("一気に妄想を膨らまし\n気持ちを高ぶらせてしまった\nようですね。");
			break;
			case 40:
				jump("Prince");
				changeTextName("Prince");
				changePrince(true, true, "Chara_Ouji_Bikkuri");
				changeKerai(false, true, "Chara_Kerai_Me1");
				changeText("なにっ！\nなんだか危ない娘だ・・\nどうすればいいのだ？");
			break;
			case 41:
				changeTextName("Kerai");
				changePrince(false, true, "Chara_Ouji_Me1");
				changeKerai(true, true, "Chara_Kerai_Komaru");
				changeText("このままでは\n妄想を膨らませたシンデレラが\n王子様をストーカーしたり");
			break;
			case 42:
				changeText("お城まで来て\n結婚を迫ってくるでしょう！");
			break;
			case 43:
				changeText("私の仕入れた情報によると、\nシンデレラはネズミが\n大嫌いなようです。");
			break;
			case 44:
				jump("Kerai");
				changeKerai(true, false, "Chara_Kerai_Go");
				changeText("シンデレラの家にネズミを\n送り込み、家から出られない\nように致しましょう！");
			break;
			case 45:
				// Final page: GameStatusMng is told the opening is done before the inherited fade
				// starts; no case follows 45.
				gsMng.finishOP();
				setFadeInOut(100);
			break;
		}
	}
}
