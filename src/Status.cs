/*
 * Fills a status screen from PlayerPrefs and from the GameSettingMng counters. Awake caches the
 * four mob-history slots and sets the review, Twitter and Line buttons from ReviewFlg and tutorial
 * progress. Start then calls allStatusRead, which shows the game-start text, the mob history, five
 * counters and the item grid. An item button is unlocked only when its PlayerPrefs entry equals 2;
 * otherwise it shows a lock sprite. popupItem spawns an item pop-up, and initClear and initClr
 * turn off input and hide the markers on every item button.
 */
using UnityEngine;

public class Status : MonoBehaviour {

	/// <summary>
	/// The five exit buttons, matched by index 0–4 to ItemExit01–05 in setBtnObj.
	/// </summary>
	public GameObject[]	goExits;
	/// <summary>
	/// Ten inspector-filled groups. Element j of group k reads key ItemStrengthProduct{k}_{j+1} and
	/// uses sprite number 3(k−1)+1+j.
	/// </summary>
	public GameObject[]	goStrengthProduct01;
	public GameObject[]	goStrengthProduct02;
	public GameObject[]	goStrengthProduct03;
	public GameObject[]	goStrengthProduct04;
	public GameObject[]	goStrengthProduct05;
	public GameObject[]	goStrengthProduct06;
	public GameObject[]	goStrengthProduct07;
	public GameObject[]	goStrengthProduct08;
	public GameObject[]	goStrengthProduct09;
	public GameObject[]	goStrengthProduct10;
	GameObject	goParrentObj;

	public GameObject goLabel_gameStart;
	public GameObject goGenerateMobNoAll;
	public GameObject goTapNoHis;
	public GameObject goTapMobNoHis;
	public GameObject goMonstarAtkNo;
	public GameObject goMonstarDestroyNo;
	public GameObject goEatedMobNo;


	/// <summary>
	/// Label, Attacked marker and icon for each of the four mob-history slots, all looked up in
	/// Awake.
	/// </summary>
	UILabel uilMob00, uilMob01, uilMob02, uilMob03;
	GameObject goAttacked00, goAttacked01, goAttacked02, goAttacked03;
	UISprite uisMob00, uisMob01, uisMob02, uisMob03;
	string sMob00Time, sMob01Time, sMob02Time, sMob03Time;

	public GameObject goMob00, goMob01, goMob02, goMob03,goReviewBtn;
	UISprite uisReviewBtn;
	public GameObject goTwitterBtn,goLineBtn;

	GameObject goUIRoot;
	GameStatusMng gsMng;


	/// <summary>
	/// Scratch reference that initClear reuses for the group being cleared.
	/// </summary>
	GameObject[] goArrInitTmp;

	void Awake()
	{
		goParrentObj = GameObject.Find ("UI");
		goUIRoot	= GameObject.Find ("UI Root");
		gsMng		= goUIRoot.GetComponent<GameStatusMng>();

		// Each slot's child names must match these paths exactly, or Awake throws.
		uilMob00	= goMob00.transform.FindChild("Text_mob00").gameObject.GetComponent<UILabel>();
		uilMob01	= goMob01.transform.FindChild("Text_mob01").gameObject.GetComponent<UILabel>();
		uilMob02	= goMob02.transform.FindChild("Text_mob02").gameObject.GetComponent<UILabel>();
		uilMob03	= goMob03.transform.FindChild("Text_mob03").gameObject.GetComponent<UILabel>();
		goAttacked00= goMob00.transform.FindChild("Attacked").gameObject;
		goAttacked01= goMob01.transform.FindChild("Attacked").gameObject;
		goAttacked02= goMob02.transform.FindChild("Attacked").gameObject;
		goAttacked03= goMob03.transform.FindChild("Attacked").gameObject;
		uisMob00	= goMob00.GetComponent<UISprite>();
		uisMob01	= goMob01.GetComponent<UISprite>();
		uisMob02	= goMob02.GetComponent<UISprite>();
		uisMob03	= goMob03.GetComponent<UISprite>();
		uisReviewBtn = goReviewBtn.GetComponent<UISprite>();

		// ReviewFlg 1 or 2 shows Button_review2 with taps turned off. In that case the Twitter and
		// Line colliders keep their scene settings.
		if( PlayerPrefs.GetInt("ReviewFlg") == 1 || PlayerPrefs.GetInt("ReviewFlg") == 2){
			uisReviewBtn.spriteName = "Button_review2";
			goReviewBtn.GetComponent<BoxCollider>().enabled = false;
		}else{
			// A tutorial progress of at least 8 enables all three buttons. Below that, all three
			// are greyed to 100 and turned off.
			if( gsMng.getPPTutorial() >= 8 ){
				uisReviewBtn.spriteName = "Button_review1";
				goReviewBtn.GetComponent<BoxCollider>().enabled = true;
				goTwitterBtn.GetComponent<BoxCollider>().enabled = true;
				goLineBtn.GetComponent<BoxCollider>().enabled = true;
			}else{
				uisReviewBtn.spriteName = "Button_review1";
				uisReviewBtn.color = new Color32(100,100,100,255);
				goReviewBtn.GetComponent<BoxCollider>().enabled = false;
				goTwitterBtn.GetComponent<BoxCollider>().enabled = false;
				goTwitterBtn.GetComponent<UISprite>().color = new Color32(100,100,100,255);
				goLineBtn.GetComponent<BoxCollider>().enabled = false;
				goLineBtn.GetComponent<UISprite>().color = new Color32(100,100,100,255);

			}

		}

	}
	/// <summary>
	/// Each of slots 00–03 is shown only when all three of its keys exist: mobNoN, ReduceTotalmob0N
	/// and AppearTime0N. Otherwise the icon is blacked out and the label reads ????????. AppearTime
	/// holds a DateTime.ToBinary value stored as a string and read back with Convert.ToInt64, which
	/// throws on non-numeric text. The icon name pads mobNo to two digits, so 7 gives icon_Enemy07.
	/// </summary>
	void mobHistoryRead(){

		if( PlayerPrefs.HasKey("mobNo0") && PlayerPrefs.HasKey("ReduceTotalmob00") && PlayerPrefs.HasKey("AppearTime00") ){

			uisMob00.color		= new Color32(255,255,255,255);

			// The GEKITAI value shows the Attacked marker and a 退治 line. Any other value is shown
			// as a reduced count through unitChangeTani.
			if( PlayerPrefs.GetString("ReduceTotalmob00") == "GEKITAI" ){
				goAttacked00.SetActive(true);
				uilMob00.text		= System.DateTime.FromBinary( System.Convert.ToInt64( PlayerPrefs.GetString("AppearTime00") ) ).ToString("MM/dd HH:mm")+"\n退治";
				uisMob00.spriteName	= "icon_Enemy" + PlayerPrefs.GetInt("mobNo0").ToString("00");
			}else if( PlayerPrefs.HasKey("ReduceTotalmob00") ){
				goAttacked00.SetActive(false);
				System.DateTime dt	= System.DateTime.FromBinary( System.Convert.ToInt64( PlayerPrefs.GetString("AppearTime00") ) );
				uisMob00.spriteName	= "icon_Enemy" + PlayerPrefs.GetInt("mobNo0").ToString("00");
				uilMob00.text		= dt.ToString("MM/dd HH:mm") + "\n -" + unitChangeTani ("ReduceTotalmob00");
			}
		}else{
			uisMob00.color		= new Color32(0,0,0,255);
			goAttacked00.SetActive(false);
			uilMob00.text		= "????????";
		}
		if( PlayerPrefs.HasKey("mobNo1") && PlayerPrefs.HasKey("ReduceTotalmob01") && PlayerPrefs.HasKey("AppearTime01") ){
			uisMob01.color		= new Color32(255,255,255,255);

			if( PlayerPrefs.GetString("ReduceTotalmob01") == "GEKITAI" ){
				goAttacked01.SetActive(true);
				uilMob01.text		= System.DateTime.FromBinary( System.Convert.ToInt64( PlayerPrefs.GetString("AppearTime01") ) ).ToString("MM/dd HH:mm")+"\n退治";
				uisMob01.spriteName	= "icon_Enemy" + PlayerPrefs.GetInt("mobNo1").ToString("00");
			}else if( PlayerPrefs.HasKey("ReduceTotalmob01") ){
				goAttacked01.SetActive(false);
				System.DateTime dt	= System.DateTime.FromBinary( System.Convert.ToInt64( PlayerPrefs.GetString("AppearTime01") ) );
				uisMob01.spriteName	= "icon_Enemy" + PlayerPrefs.GetInt("mobNo1").ToString("00");
				uilMob01.text		= dt.ToString("MM/dd HH:mm") + "\n -" + unitChangeTani ("ReduceTotalmob01");
			}
		}else{
			uisMob01.color		= new Color32(0,0,0,255);
			goAttacked01.SetActive(false);
			uilMob01.text		= "????????";
		}
		if( PlayerPrefs.HasKey("mobNo2") && PlayerPrefs.HasKey("ReduceTotalmob02") && PlayerPrefs.HasKey("AppearTime02") ){
			uisMob02.color		= new Color32(255,255,255,255);

			if( PlayerPrefs.GetString("ReduceTotalmob02") == "GEKITAI" ){
				goAttacked02.SetActive(true);
				uilMob02.text		= System.DateTime.FromBinary( System.Convert.ToInt64( PlayerPrefs.GetString("AppearTime02") ) ).ToString("MM/dd HH:mm")+"\n退治";
				uisMob02.spriteName	= "icon_Enemy" + PlayerPrefs.GetInt("mobNo2").ToString("00");
			}else if( PlayerPrefs.HasKey("ReduceTotalmob02") ){
				goAttacked02.SetActive(false);
				System.DateTime dt	= System.DateTime.FromBinary( System.Convert.ToInt64( PlayerPrefs.GetString("AppearTime02") ) );
				uisMob02.spriteName	= "icon_Enemy" + PlayerPrefs.GetInt("mobNo2").ToString("00");
				uilMob02.text		= dt.ToString("MM/dd HH:mm") + "\n -" + unitChangeTani ("ReduceTotalmob02");
			}
		}else{
			uisMob02.color		= new Color32(0,0,0,255);
			goAttacked02.SetActive(false);
			uilMob02.text		= "????????";
		}
		if( PlayerPrefs.HasKey("mobNo3") && PlayerPrefs.HasKey("ReduceTotalmob03") && PlayerPrefs.HasKey("AppearTime03") ){
			uisMob03.color		= new Color32(255,255,255,255);
			if( PlayerPrefs.GetString("ReduceTotalmob03") == "GEKITAI" ){
				goAttacked03.SetActive(true);
				uilMob03.text		= System.DateTime.FromBinary( System.Convert.ToInt64( PlayerPrefs.GetString("AppearTime03") ) ).ToString("MM/dd HH:mm")+"\n退治";
				uisMob03.spriteName	= "icon_Enemy" + PlayerPrefs.GetInt("mobNo3").ToString("00");
			}else if( PlayerPrefs.HasKey("ReduceTotalmob03") ){
				goAttacked03.SetActive(false);
				System.DateTime dt	= System.DateTime.FromBinary( System.Convert.ToInt64( PlayerPrefs.GetString("AppearTime03") ) );
				uisMob03.spriteName	= "icon_Enemy" + PlayerPrefs.GetInt("mobNo3").ToString("00");
				uilMob03.text		= dt.ToString("MM/dd HH:mm") + "\n -" + unitChangeTani ("ReduceTotalmob03");
			}
		}else{
			uisMob03.color		= new Color32(0,0,0,255);
			goAttacked03.SetActive(false);
			uilMob03.text		= "????????";
		}
		// Refreshes the total label once all four slots are drawn.
		goGenerateMobNoAll.GetComponent<Label>().dispLabel();
	}
	/// <summary>
	/// Swaps the trailing unit letter for a unit word. For example, 12D gives 12体, 3O gives 3億体 and
	/// 5C gives 5兆体, while any value ending in X becomes the fixed text 9999兆体以上. Replace changes
	/// every occurrence of the letter, not only the last. A value with no known suffix is returned
	/// unchanged.
	/// </summary>
	string unitChangeTani(string PPstringObj){
		string retStr	= PlayerPrefs.GetString(PPstringObj);
		if( retStr.EndsWith("D") ){
			retStr	= retStr.Replace("D","体");
		}else if( retStr.EndsWith("O") ){
			retStr	= retStr.Replace("O","億体");
		}else if( retStr.EndsWith("C") ){
			retStr	= retStr.Replace("C","兆体");
		}else if( retStr.EndsWith("X") ){
			retStr	= "9999兆体以上";
		}
		return retStr;
	}

	/// <summary>
	/// Runs after Awake has cached the slot and button references that allStatusRead uses.
	/// </summary>
	void Start () {
		allStatusRead ();
	}


	/// <summary>
	/// Redraws every part of the screen, ending with the item grid. A missing gameStart key leaves
	/// that label's current text in place.
	/// </summary>
	public void allStatusRead(){
		if( PlayerPrefs.HasKey("gameStart") ){
			goLabel_gameStart.GetComponent<UILabel>().text = PlayerPrefs.GetString ("gameStart");
		}

		mobHistoryRead();
		statusRead ("TapNoHis", GameSettingMng.uTapNoHis, goTapNoHis,"回");
		statusRead ("TapMobNoHis", GameSettingMng.uTapMobNoHis, goTapMobNoHis,"体");
		statusRead ("MonstarAtkNo", GameSettingMng.uMonstarAtkNo, goMonstarAtkNo,"回");
		statusRead ("MonstarDestroyNo", GameSettingMng.uMonstarDestroyNo, goMonstarDestroyNo,"回");
		statusRead ("EatedMobNo", GameSettingMng.uEatedMobNo, goEatedMobNo,"体");

		setBtnObj ();
	}

	/// <summary>
	/// Copies the in-memory counter into PlayerPrefs only when the key already exists, so this
	/// method never creates a counter key. The label always shows the in-memory value, formatted by
	/// Label.WithComma, followed by the unit.
	/// </summary>
	void statusRead(string sPpKeyName,ulong saveObj, GameObject goObj,string sUnit=""){

		if( PlayerPrefs.HasKey(sPpKeyName) ){
			PlayerPrefs.SetString(sPpKeyName, saveObj.ToString());
			PlayerPrefs.Save();
		}

		goObj.GetComponent<UILabel>().text = Label.WithComma( saveObj )+sUnit;
	}

	/// <summary>
	/// Uses only the first array element as the item name, so an empty array throws. The pop-up is
	/// parented under the UI object cached in Awake.
	/// </summary>
	void popupItem(string[] itemName ){
		string itemNameStr			= itemName[0];
		GameObject goSmokeObj	= MyLibrary.MyMethod.setInstantiate("PopUp");
		MyLibrary.MyMethod.setParrent(ref goSmokeObj , ref goParrentObj, Vector3.one, Vector3.zero, "Under");
		goSmokeObj.GetComponent<ItemPopUp>().labelChange(itemNameStr);
	}

	/// <summary>
	/// The first pass draws the five exit buttons with fixed sprite numbers, and the second pass
	/// walks the ten groups. Group start numbers go up by 3 (1, 4, …, 28), so the third group's
	/// second button reads ItemStrengthProduct03_02 and uses sprite 8. The numbers stay distinct
	/// only while each group holds at most three buttons.
	/// </summary>
	void setBtnObj(){
		int saveNo;
		GameObject[] goArrTmp;
		string PPname;
		int breakFirstObjNo=0;

		for(int i = 1 ;i <= 5 ; i++){
			
			switch(i){
			case 1:
				saveNo	= 30;
				setStatusDisplay( goExits[0],"ItemExit01",saveNo.ToString() );
				break;
			case 2:
				saveNo	= 45;
				setStatusDisplay( goExits[1],"ItemExit02",saveNo.ToString() );
				break;
			case 3:
				saveNo	= 46;
				setStatusDisplay( goExits[2],"ItemExit03",saveNo.ToString() );
				break;
			case 4:
				saveNo	= 31;
				setStatusDisplay( goExits[3],"ItemExit04",saveNo.ToString() );
				break;
			case 5:
				saveNo	= 32;
				setStatusDisplay( goExits[4],"ItemExit05",saveNo.ToString() );
				break;
			default:
				saveNo	= 0;
				break;
			}
		}
		for(int i = 1 ;i <= 10 ; i++){
			
			switch(i){
			case 1:
				goArrTmp	= goStrengthProduct01;
				PPname		= "ItemStrengthProduct01_";
				breakFirstObjNo	= 1;
				break;
			case 2:
				goArrTmp	= goStrengthProduct02;
				PPname		= "ItemStrengthProduct02_";
				breakFirstObjNo	= 4;
				break;
			case 3:
				goArrTmp	= goStrengthProduct03;
				PPname		= "ItemStrengthProduct03_";
				breakFirstObjNo	= 7;
				break;
			case 4:
				goArrTmp	= goStrengthProduct04;
				PPname		= "ItemStrengthProduct04_";
				breakFirstObjNo	= 10;
				break;
			case 5:
				goArrTmp	= goStrengthProduct05;
				PPname		= "ItemStrengthProduct05_";
				breakFirstObjNo	= 13;
				break;
			case 6:
				goArrTmp	= goStrengthProduct06;
				PPname		= "ItemStrengthProduct06_";
				breakFirstObjNo	= 16;
				break;
			case 7:
				goArrTmp	= goStrengthProduct07;
				PPname		= "ItemStrengthProduct07_";
				breakFirstObjNo	= 19;
				break;
			case 8:
				goArrTmp	= goStrengthProduct08;
				PPname		= "ItemStrengthProduct08_";
				breakFirstObjNo	= 22;
				break;
			case 9:
				goArrTmp	= goStrengthProduct09;
				PPname		= "ItemStrengthProduct09_";
				breakFirstObjNo	= 25;
				break;
			case 10:
				goArrTmp	= goStrengthProduct10;
				PPname		= "ItemStrengthProduct10_";
				breakFirstObjNo	= 28;
				break;
			default:
				goArrTmp	= null;
				PPname		= null;
				breakFirstObjNo	= 0;
				break;
			}

			if( goArrTmp != null ){
				for(int j = 0 ; j < goArrTmp.Length ; j++){
					setStatusDisplay( goArrTmp[j],PPname + (j+1).ToString("00"),(breakFirstObjNo+j).ToString() );
				}
			}
		}
	}

	/// <summary>
	/// A missing key reads as 0 and locks the button. The locked branch does not reset the tint, so
	/// a colour from an earlier call stays. Each button needs a Lock child.
	/// </summary>
	public void setStatusDisplay( GameObject goBtnObj, string strPPName, string strSpriteName){
		// 入手したアイテム（2）は絵を出してタップでポップアップ、それ以外はロック
		if( PlayerPrefs.GetInt(strPPName) == 2 ){
			goBtnObj.GetComponent<UISprite>().spriteName	= strSpriteName;
			goBtnObj.GetComponent<UISprite>().color			= new Color32(255,255,255,255);
			goBtnObj.GetComponent<BoxCollider>().enabled	= true;
			goBtnObj.transform.FindChild("Lock").gameObject.SetActive(false);
		}else{
			goBtnObj.GetComponent<UISprite>().spriteName	= "item_Lock1";
			goBtnObj.GetComponent<BoxCollider>().enabled	= false;
			goBtnObj.transform.FindChild("Lock").gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Clears all ten groups and then the exit buttons, turning off colliders and hiding both the
	/// Lock and Done children. Every i from 1 to 10 has a case, so goArrInitTmp always holds the
	/// current group.
	/// </summary>
	void initClear(){
		for(int i = 1 ;i <= 10 ; i++){
			
			switch(i){
			case 1:
				goArrInitTmp	= goStrengthProduct01;
				break;
			case 2:
				goArrInitTmp	= goStrengthProduct02;
				break;
			case 3:
				goArrInitTmp	= goStrengthProduct03;
				break;
			case 4:
				goArrInitTmp	= goStrengthProduct04;
				break;
			case 5:
				goArrInitTmp	= goStrengthProduct05;
				break;
			case 6:
				goArrInitTmp	= goStrengthProduct06;
				break;
			case 7:
				goArrInitTmp	= goStrengthProduct07;
				break;
			case 8:
				goArrInitTmp	= goStrengthProduct08;
				break;
			case 9:
				goArrInitTmp	= goStrengthProduct09;
				break;
			case 10:
				goArrInitTmp	= goStrengthProduct10;
				break;
			}
			initClr(goArrInitTmp);
		}
		for( int i=0; i < goExits.Length; i++){
			goExits[i].GetComponent<BoxCollider>().enabled = false;
			goExits[i].transform.FindChild("Lock").gameObject.SetActive(false);
			goExits[i].transform.FindChild("Done").gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Every element needs both Lock and Done children. If either is missing, FindChild returns
	/// null and the call throws. An empty array does nothing.
	/// </summary>
	public void initClr( GameObject[] ObjArray ){
		for( int i=0; i < ObjArray.Length; i++){
			ObjArray[i].GetComponent<BoxCollider>().enabled = false;
			ObjArray[i].transform.FindChild("Lock").gameObject.SetActive(false);
			ObjArray[i].transform.FindChild("Done").gameObject.SetActive(false);
		}
	}
}
