/*
 * Drives one enemy. It tweens to random spots inside a box, attacks on a repeating timer and then
 * fades out and destroys itself. Each attack takes a share of GameSettingMng.uGenerateMobNo and
 * moves it into uEatedMobNo. A tap ends it through destryTapObj. Staying alive past
 * fActiveMonstarTime ends it through destryObj, but only from tutorial stage 8 on. Two four-entry
 * histories are kept in PlayerPrefs: result strings under ReduceTotalmob00–03 and spawn times
 * under AppearTime00–03. Awake loads both, appends the spawn time and trims that list.
 * waitForDestryObj trims and appends the result, then writes both histories back.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public class Monster : MonoBehaviour {

	private bool bMovingFlg;
	
	[SerializeField]
	private float fXPosMin;
	[SerializeField]
	private float fXPosMax;
	[SerializeField]
	private float fYPosMin;
	[SerializeField]
	private float fYPosMax;
	[SerializeField]
	private float fMoveSpeed = 0.02f; //モンスター移動速度

	private UISprite uisObj;
	private bool bMove;
	private TweenPosition twpObj; 


	//アニメーション
	private UISpriteAnimation uisaObj; 

	[HideInInspector]
	public bool bDepth = true;
	
	/// <summary>
	/// Stays true while waitForAttackMob runs, so Update leaves the fixed attack depth in place.
	/// </summary>
	private bool bMonstarAttackFlg;
	
	//時間系
	private float fDurationTime = 1f;
	/// <summary>
	/// Seconds since spawn, compared every frame against GameSettingMng.fActiveMonstarTime.
	/// </summary>
	private float  timevalue;
	private float fMoveInterval = 2.0f; //次の移動までの時間.

	//アリスのオブジェクト
	public GameObject goAlice;

	public GameObject goDamageLabel;
	private TweenPosition twpDamageLabel;
	private TweenAlpha twaDamageLabel;
	private UILabel lblDamageLabel;

	//pp保存用.
	private double dTotaldTmp;

	//モンスター攻撃した時に保存するためのリスト。消滅系を保存
	private List<string> sTotalTmpList;


	//踏まれたときに消えたか.
	private bool destroyUserFlg;

	//放置して消えたフラグ
	private bool destroySelfFlg;

	//出現時間保存のリスト
	private List<string> sAppearTimeList;


	//ゲームステータスマネージャー
	private GameStatusMng gsMng;

	
	/// <summary>
	/// The goAlice sprite, animation and tween components must be cached before monsterMove runs,
	/// because it uses all three. attackMob(true) only schedules the first attack and does not
	/// attack yet.
	/// </summary>
	private void Awake ()
	{
		sTotalTmpList = new List<string> ();

		sAppearTimeList = new List<string> ();

		twpObj = base.gameObject.GetComponent<TweenPosition>();

		uisObj = goAlice.GetComponent<UISprite>();

		uisaObj = goAlice.GetComponent<UISpriteAnimation>();

		uisaObj.enabled = false;

		monsterMove ();

		attackMob (true);

		twpDamageLabel = goDamageLabel.GetComponent<TweenPosition> ();

		twaDamageLabel = goDamageLabel.GetComponent<TweenAlpha> ();

		lblDamageLabel = goDamageLabel.GetComponent<UILabel> ();

		goDamageLabel.SetActive (false);

		// The level is formatted with two digits. For example, level 3 gives the prefix
		// "oyaji03Move_", and the attack sprites use the same pattern.
		uisaObj.namePrefix = "oyaji" + GameSettingMng.iMonstarLv.ToString("00") + "Move_";

		uisaObj.enabled = true;
		
		gsMng = GameObject.FindWithTag ("Manager").GetComponent<GameStatusMng> ();


		//ここでやってるやつは結構危険。リストの中で順序がバラバラになるかも。

		if (PlayerPrefs.HasKey ("ReduceTotalmob00")) {
			// Only keys that exist are added, so the list holds 0 to 4 entries. If a middle key is
			// missing, later entries move to lower indices and are written back under lower slot
			// numbers.
			sTotalTmpList.Add (PlayerPrefs.GetString ("ReduceTotalmob00"));
		}

		if (PlayerPrefs.HasKey ("ReduceTotalmob01")) {
			sTotalTmpList.Add (PlayerPrefs.GetString ("ReduceTotalmob01"));
		}

		if (PlayerPrefs.HasKey ("ReduceTotalmob02")) {
			sTotalTmpList.Add (PlayerPrefs.GetString ("ReduceTotalmob02"));
		}

		if (PlayerPrefs.HasKey ("ReduceTotalmob03")) {
			sTotalTmpList.Add (PlayerPrefs.GetString ("ReduceTotalmob03"));
		}

		
		
		if (PlayerPrefs.HasKey ("AppearTime00")) {
			sAppearTimeList.Add (PlayerPrefs.GetString ("AppearTime00"));
		}
		
		if (PlayerPrefs.HasKey ("AppearTime01")) {
			sAppearTimeList.Add (PlayerPrefs.GetString ("AppearTime01"));
		}
		
		if (PlayerPrefs.HasKey ("AppearTime02")) {
			sAppearTimeList.Add (PlayerPrefs.GetString ("AppearTime02"));
		}
		
		if (PlayerPrefs.HasKey ("AppearTime03")) {
			sAppearTimeList.Add (PlayerPrefs.GetString ("AppearTime03"));
		}
		
		// When four times are already stored, the oldest one (index 0) is dropped first, so the
		// list never holds more than four after the add.
		if (sAppearTimeList.Count >= 4) {
			sAppearTimeList.Remove (sAppearTimeList [0]);
		}
		
		DateTime dt = System.DateTime.Now;
		
		// ToBinary packs the DateTime and its Kind into a long. It is stored as a decimal string
		// and can be read back with DateTime.FromBinary(long.Parse(s)).
		sAppearTimeList.Add (dt.ToBinary ().ToString ());
		
		

	}
	
	// Use this for initialization
	void Start () {
	
		if (!GameStatusMng.bStoryActiveFlg)
			SoundManager.Instance.PlayBGM (Bgm.MONSTERBGM);
	}
	
	// Update is called once per frame
	void Update () {
		if (!bMonstarAttackFlg) {
			// A lower position draws in front. For example, y = -120 gives depth 620 and y = 80
			// gives depth 420.
			uisObj.depth = Mathf.RoundToInt (base.gameObject.transform.localPosition.y * -1 + 500);
		}

		timevalue += Time.deltaTime;
		
		// After the limit passes, this check fires on every frame. Before tutorial stage 8,
		// destryObj does nothing, so the monster stays.
		if (timevalue > GameSettingMng.fActiveMonstarTime) {
				
			destryObj ();
				
		}

	}
	

	
	public void stopMove()
	{
		bMove = false;
	}
	

	//モンスター移動.
	public void monsterMove()
	{
		
		// stopMove at the end clears bMove again, so every call plans and plays a new trip.
		if (bMove == false) {
			
			uisaObj.enabled = true;
			
			//みうごくアニメーションあり.
			twpObj.enabled = true;
			
			bMove = true;
			
			
			float newXPos = UnityEngine.Random.Range (fXPosMin, fXPosMax);
			
			// Y is drawn from a range 50 wider on each side and then clamped, which makes the
			// edges come up more often. For example, with a min of 0 and a max of 100, a draw of
			// -30 becomes 0.
			float newYPos = UnityEngine.Random.Range (fYPosMin - 50, fYPosMax + 50);
			
			if (fYPosMin > newYPos) {
				newYPos = fYPosMin;
			}
			
			else if (fYPosMax < newYPos) {
				newYPos = fYPosMax;
			}
			
			
			twpObj.style = UITweener.Style.Once;
			
			
			// The trip starts from the current position, so a new move picks up wherever the
			// monster stands.
			twpObj.from = new Vector3 (base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z);
			
			twpObj.to = new Vector3 (newXPos, newYPos, 0);

			//向きを変える.
			if (base.transform.localPosition.x < newXPos) {
				// The goAlice sprite is turned 180° about Y when the target lies to the right, and
				// is reset to 0 otherwise.
				goAlice.transform.rotation = Quaternion.Euler(0, 180, 0);
			}
			else {
				goAlice.transform.rotation = Quaternion.Euler(0, 0, 0);
			}
			
			//フレーム移動は6フレームの移動でx軸が0.025移動。
			//x軸だけだと  val * 150/60
			
			twpObj.duration = MyLibrary.MyMethod.getTwpDurationTime (base.transform.localPosition.x, newXPos, base.transform.localPosition.y, newYPos, fMoveSpeed);
			
			//設定してそのままplayだとチカチカするから.
			twpObj.ResetToBeginning ();
			
			twpObj.Play ();
			
			stopMove ();
			
		}
		
	}
	

	//モンスター攻撃タイマー.
	public void attackMob(bool bFirst = true){

		//道具屋が開いていない
		if (!GameStatusMng.bShopActiveFlg || !GameStatusMng.bStatusActiveFlg) {
			
			// The attack chain runs unless both the shop flag and the status flag are true. For
			// example, an open shop with a closed status screen still schedules an attack.
			Invoke ("attackMob", GameSettingMng.fAttackMonstarIntarval);

		}
	}

	//モンスター攻撃タイマー.
	public void attackMob()
	{
		//道具屋が開いていない
		if (!GameStatusMng.bShopActiveFlg || !GameStatusMng.bStatusActiveFlg) {
			
			// Each call starts one attack and reschedules itself. The repeating chain stops only
			// when both flags are true at call time.
			StartCoroutine ("waitForAttackMob");
			
			Invoke ("attackMob", GameSettingMng.fAttackMonstarIntarval);

		}
	}

	
	/// <summary>
	/// The attack runs in a fixed order: freeze the move and animation, show frame _3 for 0.5 s,
	/// show frame _4 with the attack sound for 1.5 s, show frame _0, apply the loss, show the label
	/// for 1 s, then resume moving.
	/// </summary>
	private IEnumerator waitForAttackMob()
	{
		
		bMonstarAttackFlg = true;
		
		stopMove ();
		//お前...動くな.
		twpObj.enabled = false;
		
		uisaObj.enabled = false;
		
		// The fixed depth 500 holds because bMonstarAttackFlg stops Update from recalculating it.
		uisObj.depth = 500;
		
		uisObj.spriteName = "oyaji" + GameSettingMng.iMonstarLv.ToString("00") + "_3";
		
		yield return new WaitForSeconds (0.5f);
		
		uisObj.spriteName = "oyaji" + GameSettingMng.iMonstarLv.ToString("00") + "_4";
		
		
		if (!GameStatusMng.bStoryActiveFlg)
			SoundManager.Instance.PlaySE (Se.ATTACKSE);
		
		yield return new WaitForSeconds (1.5f);
		
		uisObj.spriteName = "oyaji" + GameSettingMng.iMonstarLv.ToString("00") + "_0";

		setMobMinus ();
		
		yield return new WaitForSeconds (1);
		
		goDamageLabel.SetActive (false);
		

		bMonstarAttackFlg =false;

		// If the stage is 3 and FirstEnemy is not yet set, the attack shows popup 4 and advances
		// the stage to 4. Both branches then resume moving.
		if (!gsMng.getFirstEnemy () && gsMng.getPPTutorial () == 3) {
			GameObject.FindWithTag ("Manager").GetComponent<GamePlayMng> ().tutorialPopUp (4);
			
			gsMng.setPPTutorial(4);
			
			monsterMove ();
			
		} else {
			
			monsterMove ();
			
		}

	}


	private void setMobMinus()
	{
		// Until FirstEnemy is set, the label only shows "-3" and no counts change.
		if (!gsMng.getFirstEnemy ()) {
			lblDamageLabel.text = "-3";
		} else {
			// The loss is floor(generated × rate). For example, 1000 × 0.05 gives 50, so 50 leaves
			// uGenerateMobNo, 50 is added to uEatedMobNo and to this monster's dTotaldTmp, and the
			// label shows "-50".
			double formTmpVal = Math.Floor (GameSettingMng.uGenerateMobNo * GameSettingMng.fReducePer);

			GameSettingMng.uGenerateMobNo -=(ulong)formTmpVal;
			
			lblDamageLabel.text = "-" + Label.WithComma((ulong)formTmpVal);

			GameSettingMng.uEatedMobNo += (ulong)formTmpVal;

			dTotaldTmp = dTotaldTmp + formTmpVal;

		}
		
		goDamageLabel.SetActive (true);
		
		// Both tweens are reset before being enabled so the label floats and fades from its start
		// on every attack.
		twaDamageLabel.ResetToBeginning ();
		
		twaDamageLabel.enabled = true;
		
		twpDamageLabel.ResetToBeginning ();
		
		twpDamageLabel.enabled = true;
		
	}
	
	//踏まれた時に消滅
	public void destryTapObj()
	{
		
		// A tap always ends the monster, with no tutorial check. It counts the kill and clears the
		// active-monster state. destroyUserFlg makes the history entry "GEKITAI".
		SoundManager.Instance.PlaySE (Se.MAINSE01);

		destroyUserFlg = true;



		GameSettingMng.uMonstarDestroyNo++;
		
		GameSettingMng.bActMonstar = false;
		
		GameSettingMng.iMonstarNo = 0;
		
		StartCoroutine ("waitForDestryObj");
	}

	//放置するとタイマーで消えるやつ
	//一定のチュートリアルから先
	public void destryObj()
	{
		//チュートリアル８より先か.
		if (GameObject.FindWithTag ("Manager").GetComponent<GameStatusMng> ().getPPTutorial () >= 8) { 
			
			// A timeout ends the monster the same way as a tap, except that no kill is counted.
			destroySelfFlg = true;
			
			GameSettingMng.bActMonstar = false;
			
			GameSettingMng.iMonstarNo = 0;
			
			StartCoroutine ("waitForDestryObj");
		}

	}
	

	//totalとリストに入れた内容をMPに入れる.
	private void listPPSet()
	{
		
		// Slots 00 to Count-1 are written. An empty list writes nothing, and slots at or beyond
		// Count keep their old values.
		if (sTotalTmpList.Count == 1) {
			
			PlayerPrefs.SetString ("ReduceTotalmob00", sTotalTmpList [0]);
			
		} else if (sTotalTmpList.Count == 2) {
			
			PlayerPrefs.SetString ("ReduceTotalmob00", sTotalTmpList [0]);
			
			PlayerPrefs.SetString ("ReduceTotalmob01", sTotalTmpList [1]);
			
		} else if (sTotalTmpList.Count == 3) {
			
			PlayerPrefs.SetString ("ReduceTotalmob00", sTotalTmpList [0]);
			
			PlayerPrefs.SetString ("ReduceTotalmob01", sTotalTmpList [1]);
			
			PlayerPrefs.SetString ("ReduceTotalmob02", sTotalTmpList [2]);
			
		} else if (sTotalTmpList.Count == 4) {
			
			PlayerPrefs.SetString ("ReduceTotalmob00", sTotalTmpList [0]);
			
			PlayerPrefs.SetString ("ReduceTotalmob01", sTotalTmpList [1]);
			
			PlayerPrefs.SetString ("ReduceTotalmob02", sTotalTmpList [2]);
			
			PlayerPrefs.SetString ("ReduceTotalmob03", sTotalTmpList [3]);
			
		}
		PlayerPrefs.Save ();
		
	}
	
	//時間をバイナリ化の文字列にして、MPに入れる.
	private void listPPAppearTimeSet()
	{
		
		// Same slot layout as listPPSet.
		if (sAppearTimeList.Count == 1) {
			
			PlayerPrefs.SetString ("AppearTime00", sAppearTimeList [0]);
			
		} else if (sAppearTimeList.Count == 2) {
			
			PlayerPrefs.SetString ("AppearTime00", sAppearTimeList [0]);
			
			PlayerPrefs.SetString ("AppearTime01", sAppearTimeList [1]);
			
		} else if (sAppearTimeList.Count == 3) {
			
			PlayerPrefs.SetString ("AppearTime00", sAppearTimeList [0]);
			
			PlayerPrefs.SetString ("AppearTime01", sAppearTimeList [1]);
			
			PlayerPrefs.SetString ("AppearTime02", sAppearTimeList [2]);
			
		} else if (sAppearTimeList.Count == 4) {
			
			PlayerPrefs.SetString ("AppearTime00", sAppearTimeList [0]);
			
			PlayerPrefs.SetString ("AppearTime01", sAppearTimeList [1]);
			
			PlayerPrefs.SetString ("AppearTime02", sAppearTimeList [2]);
			
			PlayerPrefs.SetString ("AppearTime03", sAppearTimeList [3]);
			
		}
		
		PlayerPrefs.Save ();
		
	}



	/// <summary>
	/// The goAlice fade and scale tweens get 1 s to play. After that the histories are updated,
	/// saved and the object is destroyed.
	/// </summary>
	private IEnumerator waitForDestryObj()
	{
		
		twpObj.enabled = false;
		
		uisaObj.enabled = false;
		
		uisObj.spriteName = "oyaji" + GameSettingMng.iMonstarLv.ToString("00") + "_0";
		
		uisObj.depth = 500;
		
		goAlice.GetComponent<TweenAlpha> ().enabled = true;
		
		goAlice.GetComponent<TweenScale> ().enabled = true;

		yield return new WaitForSeconds (1);
		
		//リスト仕様は以下の通り
		//シンプルに考えると、List[0] = totalmonstor00、List[1] = totalmonstor01とかやりたいのだが
		//ここで入れ替えが起きたりして、混乱する可能性あり。
		//なので追加と削除を毎回行うようにした。
		
		
		//5個目のリスト要素ならここで削除。
		if (sTotalTmpList.Count >= 4) {
			//最後尾を削除
			sTotalTmpList.Remove (sTotalTmpList [0]);
		}
		

		// The oldest entry was already dropped if four were stored, so after this add the history
		// holds at most four; a tap during the fade makes it a defeat, so only that one is added.
		if (destroySelfFlg && !destroyUserFlg) {
			//下3桁処理.
			string sChangeDFromS = dTotaldTmp.ToString ("F0");
			
			// Fewer than 9 digits keep the whole number plus "D", for example 12345 → "12345D".
			// With 9 to 12 digits, 1 to 4 leading digits plus "O" are kept, for example 123456789
			// → "1O" and 1234567890 → "12O". With 13 to 16 digits the suffix is "C", and with more
			// than 16 digits four digits plus "X" are kept.
			int iCharCount = sChangeDFromS.Length;
			
			if (iCharCount < 9) {
				sTotalTmpList.Add (sChangeDFromS + "D");

			} else {
				
				string sChangeTmp;
					
				if (iCharCount == 9) {

					sChangeTmp = sChangeDFromS.Substring (0, 1) + "O";

				} else if (iCharCount == 10) {

					sChangeTmp = sChangeDFromS.Substring (0, 2) + "O";

				} else if (iCharCount == 11) {

					sChangeTmp = sChangeDFromS.Substring (0, 3) + "O";

				} else if (iCharCount == 12) {

					sChangeTmp = sChangeDFromS.Substring (0, 4) + "O";

				} else if (iCharCount == 13) {

					sChangeTmp = sChangeDFromS.Substring (0, 1) + "C";

				} else if (iCharCount == 14) {

					sChangeTmp = sChangeDFromS.Substring (0, 2) + "C";

				} else if (iCharCount == 15) {

					sChangeTmp = sChangeDFromS.Substring (0, 3) + "C";

				} else if (iCharCount == 16) {

					sChangeTmp = sChangeDFromS.Substring (0, 4) + "C";

				} else if (iCharCount > 16) {

					sChangeTmp = sChangeDFromS.Substring (0, 4) + "X";

				} else {

					sChangeTmp = dTotaldTmp.ToString ();

				}

				sTotalTmpList.Add (sChangeTmp);
				
			}

		}

		
		if (destroyUserFlg) {
			
			// A tapped monster resets its running total and records "GEKITAI" instead of a number.
			dTotaldTmp = 0;
			
			sTotalTmpList.Add ("GEKITAI");
			
		}
		
		//リスト更新
		listPPSet ();

		//時間値系のリスト
		listPPAppearTimeSet ();
		
		// The "UI Root" object's GamePlayMng is asked to save the monster level before the final
		// PlayerPrefs.Save.
		GameObject.Find ("UI Root").GetComponent<GamePlayMng> ().ppSaveMobLv ();
		
		PlayerPrefs.Save ();
		
		// At tutorial stage 4, removing the monster shows popup 5 and sets FirstEnemy. From then
		// on, setMobMinus deducts real amounts. The stage itself is not advanced here.
		if (gsMng.GetComponent<GameStatusMng> ().getPPTutorial () == 4) {
			gsMng.GetComponent<GamePlayMng> ().tutorialPopUp (5);
			gsMng.GetComponent<GameStatusMng> ().setFirstEnemy ();
		}
		
		if (!GameStatusMng.bStoryActiveFlg) {
			SoundManager.Instance.PlaySE (Se.DESTROYSE);
			SoundManager.Instance.PlayBGM (Bgm.MAINBGM);
		}
		
		
		// Destroying the object also cancels the pending attackMob Invoke on this component.
		Destroy(base.gameObject);
		
		
	}



	/// <summary>
	/// Levels 1 to 11 each pick their own rate. Any other level leaves fReducePer unchanged.
	/// </summary>
	public static void reduceMob(int iMonstarLv){
		switch (iMonstarLv) {
		case 1:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv01;
			break;
		case 2:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv02;
			break;
		case 3:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv03;
			break;
		case 4:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv04;
			break;
		case 5:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv05;
			break;
		case 6:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv06;
			break;
		case 7:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv07;
			break;
		case 8:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv08;
			break;
		case 9:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv09;
			break;
		case 10:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv10;
			break;
		case 11:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv11;
			break;
		}
	}

}
