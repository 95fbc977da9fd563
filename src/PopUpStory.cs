/*
 * Drives a two-character dialogue pop-up. It caches the tap button, the name sprite, the story
 * label and two character rigs, and gives protected helpers that swap sprites, grey out the silent
 * speaker, set text, make a character hop and pulse the tap button. Awake only finds the UI root
 * and GamePlayMng, so initObj must run before any helper, because every other field is filled
 * there. setFadeInOut closes the pop-up: it spawns a fade and, 1.5 seconds later, handles the
 * tutorial, clears GameStatusMng.bStoryActiveFlg, resumes music and calls destorySelf.
 */
using UnityEngine;
using System.Collections;

public class PopUpStory : MonoBehaviour {

	protected GameObject goUIRoot;
	protected GamePlayMng gpMng;
	protected GameObject goUi;
	protected GameObject goTapBtn;
	protected BoxCollider bcTapBtn;
	protected TweenScale twsTapBtn;

	protected GameObject goCharNameText;
	protected UISprite uisCharNameText;

	protected GameObject goStoryText;
	protected UILabel uilStoryText;

	protected GameObject goKerai;
	protected UISprite uisKerai;
	protected GameObject goKeraiFace;
	protected UISprite uisKeraiFace;
	protected UISpriteAnimation uisaKeraiFace;
	protected TweenPosition twpKerai;

	protected GameObject goPrince;
	protected GameObject goPrinceFace;
	protected UISpriteAnimation uisaPrinceFace;
	protected UISprite uisPrinceFace;
	protected UISprite uisPrince;
	protected TweenPosition twpPrince;

	protected int		iTapNo;
	/// <summary>
	/// Length of one leg of a hop. waitForJump waits four of these in total.
	/// </summary>
	protected float		fJumpduration = 0.1f;

	/// <summary>
	/// EyeBlink on the Prince face object. changePrince triggers it only for the Chara_Ouji_Me1
	/// face.
	/// </summary>
	protected EyeBlink EB;

	/// <summary>
	/// Covers the two fields needed before initObj runs. initObj looks both up again.
	/// </summary>
	void Awake(){
		goUIRoot	= GameObject.Find ("UI Root");
		gpMng		= goUIRoot.GetComponent<GamePlayMng>();
	}

	/// <summary>
	/// lockNo passes through unchanged to destorySelf once the fade ends. A value of 100 opens no
	/// background lock.
	/// </summary>
	protected void setFadeInOut( int lockNo){

		AdsManager.instance.ctrlShowIcon(1,true);	//広告アイコン表示

		GameObject	goSmokeObj	= MyLibrary.MyMethod.setInstantiate("FadeIn");
		// Parents the fade under goUi, which only initObj assigns.
		MyLibrary.MyMethod.setParrent( ref goSmokeObj , ref goUi, Vector3.one, Vector3.zero, "Under");

		// Started by name, so lockNo travels as the coroutine's single argument.
		StartCoroutine("waitForDestroy", lockNo);
	}

	IEnumerator waitForDestroy( int lockNo ){

		yield return new WaitForSeconds(1.5f);

		// A tutorial progress of 0 shows tutorial pop-up 1 and its arrow as the story closes.
		if( GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>().getPPTutorial() == 0 ){
			gpMng.tutorialPopUp( 1 );
			gpMng.tutoArrowDisplay(1);
		}

		GameStatusMng.bStoryActiveFlg	= false;


		// The monster music plays while a monster is active and the main music otherwise.
		if( GameSettingMng.bActMonstar ){
			SoundManager.Instance.PlayBGM(Bgm.MONSTERBGM);
		}else{
			SoundManager.Instance.PlayBGM(Bgm.MAINBGM);
		}
		
		// Kept as the last step because it clears the cached fields and destroys this object.
		destorySelf(lockNo);
		
	}				

	/// <summary>
	/// Fills every cached reference from fixed child paths. A missing child makes FindChild return
	/// null, and the .gameObject access then throws.
	/// </summary>
	protected void initObj(){
		
		goUIRoot			= GameObject.Find ("UI Root");
		gpMng				= goUIRoot.GetComponent<GamePlayMng>();
		goUi				= GameObject.Find ("UI");
		
		goTapBtn			= gameObject.transform.FindChild("TapBtn").gameObject;
		bcTapBtn			= goTapBtn.GetComponent<BoxCollider>();
		twsTapBtn			= goTapBtn.GetComponent<TweenScale>();
		
		goCharNameText		= gameObject.transform.FindChild("Text/NameText").gameObject;
		uisCharNameText		= goCharNameText.GetComponent<UISprite>();
		
		goStoryText			= gameObject.transform.FindChild("Text/StoryTextLabel").gameObject;
		uilStoryText		= goStoryText.GetComponent<UILabel>();
		
		goKerai				= gameObject.transform.FindChild("Char/Kerai").gameObject;
		goKeraiFace			= goKerai.transform.FindChild("Face").gameObject;
		uisKerai			= goKerai.GetComponent<UISprite>();
		uisKeraiFace		= goKeraiFace.GetComponent<UISprite>();
		uisaKeraiFace		= goKeraiFace.GetComponent<UISpriteAnimation>();
		twpKerai			= goKerai.GetComponent<TweenPosition>();


		goPrince			= gameObject.transform.FindChild("Char/Prince").gameObject;
		goPrinceFace		= goPrince.transform.FindChild("Face").gameObject;
		uisPrinceFace		= goPrinceFace.GetComponent<UISprite>();
		uisPrince			= goPrince.GetComponent<UISprite>();
		uisaPrinceFace		= goPrinceFace.GetComponent<UISpriteAnimation>();
		twpPrince			= goPrince.GetComponent<TweenPosition>();

		EB	= goPrinceFace.GetComponent<EyeBlink>();
		
		
	}

	protected void destorySelf( int lockObjNo){
		goUi 				= null;
		goTapBtn			= null;
		bcTapBtn			= null;
		goCharNameText		= null;
		uisCharNameText		= null;
		goStoryText			= null;
		uilStoryText		= null;
		
		goKerai				= null;
		uisKerai			= null;
		goKeraiFace			= null;
		uisKeraiFace		= null;
		uisaKeraiFace		= null;
		twpKerai			= null;

		goPrince			= null;
		goPrinceFace		= null;
		uisaPrinceFace		= null;
		uisPrinceFace		= null;
		uisPrince			= null;
		twpPrince			= null;

		// lockObjNo counts from 1, so 3 sends shakeOpen to gpMng.goBgLock[2]. A value of 100 skips
		// this step.
		if( lockObjNo != 100){
			gpMng.goBgLock[lockObjNo-1].SendMessage("shakeOpen", lockObjNo);
		}

		Destroy(gameObject);			//破棄

		// Asks Unity to release assets that nothing references any more.
		Resources.UnloadUnusedAssets();
	}							

	/// <summary>
	/// Resets the body to Chara_Ouji on every call, so a Watch body from an earlier call does not
	/// carry over. The face name Chara_Ouji_Watch replaces the body sprite and leaves the face
	/// sprite as it was; any other name goes to the face. The active speaker is drawn at full white
	/// and the other is tinted 200 grey.
	/// </summary>
	protected void changePrince( bool activeFlg, bool NoemalFaceFlg, string faceSpriteName = "Chara_Ouji_Urei" ){
		uisPrince.spriteName = "Chara_Ouji";

		if( NoemalFaceFlg ){
			goPrinceFace.SetActive(true);
		}else{
			goPrinceFace.SetActive(false);
		}

		if( faceSpriteName == "Chara_Ouji_Watch" ){
			uisPrince.spriteName = "Chara_Ouji_Watch";
		}else{
			uisPrinceFace.spriteName = faceSpriteName;
		}

		if( activeFlg ){
			uisPrince.color 	= new Color32(255,255,255,255);
			uisPrinceFace.color	= new Color32(255,255,255,255);
		}else{
			uisPrince.color 	= new Color32(200,200,200,255);
			uisPrinceFace.color	= new Color32(200,200,200,255);
		}

		if( faceSpriteName == "Chara_Ouji_Me1"){
			EB.blinkPrinceEye();
		}
	}
	/// <summary>
	/// Chara_Kerai_Me1 hides the face even when NoemalFaceFlg is true. Chara_Kerai_Watch and
	/// Chara_Nezumi also replace the body sprite, and the face sprite is still set to that name.
	/// </summary>
	protected void changeKerai( bool activeFlg, bool NoemalFaceFlg, string faceSpriteName = "Chara_Kerai_Me1" ){
		uisKerai.spriteName = "Chara_Kerai_Me1";
		uisKeraiFace.spriteName  = faceSpriteName;

		if( NoemalFaceFlg ){
			goKeraiFace.SetActive(true);
		}else{
			goKeraiFace.SetActive(false);
		}

		if( faceSpriteName == "Chara_Kerai_Me1" ){
			goKeraiFace.SetActive(false);
		}else if( faceSpriteName == "Chara_Kerai_Watch" ){
			uisKerai.spriteName = "Chara_Kerai_Watch";
		}else if( faceSpriteName == "Chara_Nezumi" ){
			uisKerai.spriteName = "Chara_Nezumi";
		}

		if( activeFlg ){
			uisKerai.color 		= new Color32(255,255,255,255);
			uisKeraiFace.color	= new Color32(255,255,255,255);
		}else{
			uisKerai.color 		= new Color32(200,200,200,255);
			uisKeraiFace.color	= new Color32(200,200,200,255);
		}
	}

	/// <summary>
	/// Any name other than Prince, Double or Nezumi, including null, shows Name_Kerai.
	/// </summary>
	protected void changeTextName( string charName ){
		if( charName == "Prince"){
			uisCharNameText.spriteName	= "Name_Prince";
		}else if( charName == "Double" ){
			uisCharNameText.spriteName	= "Name_Double";
		}else if( charName == "Nezumi" ){
			uisCharNameText.spriteName	= "Name_Nezumi";
		}else{
			uisCharNameText.spriteName	= "Name_Kerai";
		}
	}

	protected void changeText( string text ){
		uilStoryText.text	= text;
	}

	protected void jump( string chara){
		StartCoroutine( waitForJump( chara ));
	}
	/// <summary>
	/// Turns off the tap collider for the whole hop so taps are ignored mid-jump. PingPong plays
	/// from, to, from over two durations, so 0.1 × 4 = 0.4 seconds gives two full hops. The tween
	/// is then stopped and the character snapped back to its local origin. Any name other than
	/// Kerai makes the Prince hop.
	/// </summary>
	IEnumerator waitForJump( string chara ){
		bcTapBtn.enabled	= false;
		if( chara == "Kerai"){
			twpKerai.style		= UITweener.Style.PingPong;
			twpKerai.duration	= fJumpduration;
			twpKerai.ResetToBeginning();
			twpKerai.enabled	= true;
			yield return new WaitForSeconds(twpKerai.duration*4f);
			twpKerai.enabled	= false;
			goKerai.transform.localPosition =  new Vector3(0f, 0f, 0f);
		}else{
			twpPrince.style		= UITweener.Style.PingPong;
			twpPrince.duration	= fJumpduration;
			twpPrince.ResetToBeginning();
			twpPrince.enabled	= true;
			yield return new WaitForSeconds(twpPrince.duration*4f);
			twpPrince.enabled = false;
			goPrince.transform.localPosition =  new Vector3(0f, 0f, 0f);
		}
		bcTapBtn.enabled	= true;

	}
	protected void tapActive(){
		StartCoroutine("waitForTapActive");
	}
	/// <summary>
	/// Restarts the tap button's scale tween from its beginning and stops it after 0.32 seconds,
	/// wherever it has got to.
	/// </summary>
	IEnumerator waitForTapActive(){
		twsTapBtn.ResetToBeginning();
		twsTapBtn.enabled	= true;
		yield return new WaitForSeconds(0.32f);
		twsTapBtn.enabled	= false;
	}
}
