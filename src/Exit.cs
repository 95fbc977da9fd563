/*
 * Runs the tappable exit that spawns mice and turns taps into counts on shared GameSettingMng
 * statics. Awake caches the tweens, the sprite and the managers on the UI root. Start reads the
 * owned exit level from PlayerPrefs, which sets the per-tap yield, the sprite and the collider. If
 * tutorial progress is above 2, Start also begins the generateMob loop, which reschedules itself
 * with Invoke. Each tap runs throwMob, which adds uAddTapMob to the counters, pulses the exit's
 * scale, drops a mouse tagged TapMob and shows a "+N" label for 1.5 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyLibrary;
using static MyLibrary.MyDataType;

/// <summary>
/// 出口のオブジェクをタップしたときの処理
/// </summary>
public class Exit : MonoBehaviour {

	/// <summary>
	/// 出口で発生させるねずみのプレハブ
	/// </summary>
	public GameObject goMob = null;

	/// <summary>
	/// 出口で発生したねずみの親オブジェクト
	/// </summary>
	public GameObject goParrentObj = null;

	/// <summary> 出口のスケール変更用 </summary>
	private TweenScale twsExit = null;

	/// <summary> ねずみの位置変更用 </summary>
	private TweenPosition twpMob = null;

	/// <summary> ねずみのフェンド用 </summary>
	private TweenAlpha twaMob = null;

	/// <summary> 出口のスケールの値を調整用 </summary>
	private float ftwsDuration = 0.05f;

	public KetaSu kCommon;

	/// <summary> ねずみの数値加算用の表示テキスト </summary>
	public GameObject goAddMobNo;

	/// <summary> ねずみの数値加算用の表示テキスト </summary>
	private UILabel uilAddMobNo;

	/// <summary> ねずみの数値加算用の表示アルファ </summary>
	private TweenAlpha twaAddMobNo;

	/// <summary> ねずみの数値加算用の移動量 </summary>
	private TweenPosition twpAddMobNo;

	/// <summary>
	/// Scale given to each "+N" label in waitForAddTapMob; changeExit sets it to (1,1,1).
	/// </summary>
	private Vector3 v3setLabeScale;

	/// <summary> 一番上出す用の変数 </summary>
	private GameObject goTmp;

	/// <summary> 出口スプライト </summary>
	private UISprite uisExit;
	
	/// <summary> UIRoot </summary>
	public GameObject goUIRoot;

	/// <summary> GamePlayMng格納用 </summary>
	private GamePlayMng gpMng;

	/// <summary> GameStatusMng格納用 </summary>
	private GameStatusMng gsMng;

	/// <summary> チュートリアルのTap回数計算用</summary>
	private int iTutoTapNo = 0;

	private int iTest = 0;

	/// <summary>
	/// goUIRoot must be assigned before Awake runs, because the two managers are read from it here.
	/// </summary>
	private void Awake () {

		twsExit		 = this.gameObject.GetComponent<TweenScale>();

		twpMob		 = this.gameObject.GetComponent<TweenPosition>();
		twaMob		 = this.gameObject.GetComponent<TweenAlpha>();

		// With PingPong and a duration of 0.05, one pulse from 1 to 1.2 and back takes 0.1 s. The
		// tween stays disabled until exitScalChange enables it for exactly that long.
		twsExit.style		 = UITweener.Style.PingPong;

		twsExit.duration	 = ftwsDuration;

		twsExit.enabled		 = false;

		uisExit = this.gameObject.GetComponent<UISprite>();

		gpMng = goUIRoot.GetComponent<GamePlayMng>();

		gsMng = goUIRoot.GetComponent<GameStatusMng>();
		
	}

	private void Start () {

		// This must run first because it sets GameSettingMng.uAddTapMob, which throwMob reads on
		// every tap.
		changeExitNow();

		// With tutorial progress at 2 or below, no automatic spawning starts here. For example, a
		// value of 2 returns at this point, while 3 starts the loop.
		if (!(2 < gsMng.getPPTutorial())) {
			return;
		}

		generateMob();
	}

	/// <summary>
	/// 出口で使っているアイテムに合わせて画像を切り替える
	/// </summary>
	private void changeExitNow(){

		// Levels are checked from highest to lowest, so the best exit whose key holds 2 wins. For
		// example, ItemExit05 = 1 and ItemExit03 = 2 gives level 3. A missing key reads as 0 and
		// falls through to the next check.
		if (PlayerPrefs.GetInt("ItemExit05") == 2) {

			// Casting the double to ulong drops any fractional part of the per-tap yield.
			GameSettingMng.uAddTapMob = (ulong)GameSettingMng.dAddTapMobExLv05;

			GameSettingMng.iNowExitItem = 5;

			this.changeExit(5);

		}else if(PlayerPrefs.GetInt("ItemExit04") == 2){

			GameSettingMng.uAddTapMob = (ulong)GameSettingMng.dAddTapMobExLv04;

			GameSettingMng.iNowExitItem = 4;

			this.changeExit(4);

		}else if(PlayerPrefs.GetInt("ItemExit03") == 2){

			GameSettingMng.uAddTapMob = (ulong)GameSettingMng.dAddTapMobExLv03;

			GameSettingMng.iNowExitItem = 3;

			this.changeExit(3);

		}else if(PlayerPrefs.GetInt("ItemExit02") == 2){

			GameSettingMng.uAddTapMob = (ulong)GameSettingMng.dAddTapMobExLv02;

			GameSettingMng.iNowExitItem = 2;

			this.changeExit(2);

		}else if(PlayerPrefs.GetInt("ItemExit01") == 2){

			GameSettingMng.uAddTapMob = (ulong)GameSettingMng.dAddTapMobExLv01;

			GameSettingMng.iNowExitItem = 1;

			this.changeExit(1);

		}else{

			// At level 0, uAddTapMob is not assigned, so it keeps whatever value it already had.
			GameSettingMng.iNowExitItem = 0;

			this.changeExit(0);

		}

	}

	/// <summary>
	/// ねずみの自動発生
	/// </summary>
	public void generateMob(){

		// Turns tapping back on once the tutorial reaches 3; throwMob turns it off at the 15th
		// tutorial tap.
		if (3 <= gsMng.getPPTutorial()) {

			this.gameObject.GetComponent<BoxCollider>().enabled = true;

		}

		goTmp = MyMethod.setInstantiate(ref goMob);

		// Each mouse is created under goParrentObj at the exit's drop point (-9, 322) with unit
		// scale.
		MyMethod.setParrent(ref goTmp, ref goParrentObj, Vector3.one, new Vector3(-9f, 322f, 0f), "Under");

		twpMob = goTmp.GetComponent<TweenPosition>();
		// The tween starts from the spawn point and plays once over 1 second.
		twpMob.from = goTmp.transform.localPosition;
		twpMob.style = UITweener.Style.Once;
		twpMob.duration = 1.0f;

		// Mice are counted as displayed while the count is at or below the cap. For example, with
		// a cap of 5 and a count of 5, the count becomes 6, and only after that do spawns go to
		// the else branch.
		if(GameSettingMng.iDisplayMobNo <= GameSettingMng.iDisplayMaxMobNo){

			GameSettingMng.iDisplayMobNo++;

			// The integer overload excludes the upper bound, so landing x is -265 to 264, on the
			// visible floor at y 100.
			float randomDrop = Random.Range(-265, 265);

			twpMob.to = new Vector3(randomDrop, 100f, 0f);

			twaMob = goTmp.GetComponent<TweenAlpha>();
			// Displayed mice keep their alpha tween off, so they do not fade.
			twaMob.enabled = false;

			goTmp = null;

		}else{

			// Overflow mice are tagged TapMob, so Food.destryObj will not decrement iDisplayMobNo
			// for them. They land lower, at y -100, with x from -600 to 599.
			goTmp.tag = "TapMob";

			float randomDrop = Random.Range(-600, 600);

			twpMob.to = new Vector3(randomDrop, -100f, 0f);

		}

		// An automatic spawn adds exactly one to both counters, while a tap adds uAddTapMob.
		GameSettingMng.uGenerateMobNo ++;
		GameSettingMng.uGenerateMobNoAll ++;

		// The spawn interval shrinks as dAddSecoundMob grows. Each bound is exclusive: 750 falls
		// under 1000 and gives 2.0 s, and 100000 or more gives 0.2 s.
		if(GameSettingMng.dAddSecoundMob < 50 ){
			GameSettingMng.fGenerateMobInterval = 3.0f;
		}else if(GameSettingMng.dAddSecoundMob < 100 ){
			GameSettingMng.fGenerateMobInterval = 2.8f;
		}else if(GameSettingMng.dAddSecoundMob < 200 ){
			GameSettingMng.fGenerateMobInterval = 2.6f;
		}else if(GameSettingMng.dAddSecoundMob < 500 ){
			GameSettingMng.fGenerateMobInterval = 2.3f;
		}else if(GameSettingMng.dAddSecoundMob < 1000 ){
			GameSettingMng.fGenerateMobInterval = 2.0f;
		}else if(GameSettingMng.dAddSecoundMob < 5000 ){
			GameSettingMng.fGenerateMobInterval = 1.7f;
		}else if(GameSettingMng.dAddSecoundMob < 10000 ){
			GameSettingMng.fGenerateMobInterval = 1.3f;
		}else if(GameSettingMng.dAddSecoundMob < 20000 ){
			GameSettingMng.fGenerateMobInterval = 1.0f;
		}else if(GameSettingMng.dAddSecoundMob < 30000 ){
			GameSettingMng.fGenerateMobInterval = 0.8f;
		}else if(GameSettingMng.dAddSecoundMob < 50000 ){
			GameSettingMng.fGenerateMobInterval = 0.6f;
		}else if(GameSettingMng.dAddSecoundMob < 100000 ){
			GameSettingMng.fGenerateMobInterval = 0.3f;
		}else if(GameSettingMng.dAddSecoundMob >= 100000 ){
			GameSettingMng.fGenerateMobInterval = 0.2f;
		}

		// Each call schedules the next by name. Any extra outside call to generateMob therefore
		// starts a second chain that runs in parallel.
		Invoke("generateMob", GameSettingMng.fGenerateMobInterval);

	}

	/// <summary>
	/// ねずみの妙に合わせて発生させるねずみの数を変更
	/// </summary>
	public static void changeMaxMobNo(){

		// Selects the display cap from the same rate with lower bounds inclusive. For example, 500
		// falls in 300 to 770 and gives Lv04; 6402000 or more gives Lv10.
		if (GameSettingMng.dAddSecoundMob < 2.6) {

			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv01;

		}else if(GameSettingMng.dAddSecoundMob >= 2.6 && GameSettingMng.dAddSecoundMob < 30){

			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv02;

		}else if(GameSettingMng.dAddSecoundMob >= 30 && GameSettingMng.dAddSecoundMob < 300){

			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv03;

		}else if(GameSettingMng.dAddSecoundMob >= 300 && GameSettingMng.dAddSecoundMob < 770){

			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv04;

		}else if(GameSettingMng.dAddSecoundMob >= 770 && GameSettingMng.dAddSecoundMob < 6800){

			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv05;

		}else if(GameSettingMng.dAddSecoundMob >= 6800 && GameSettingMng.dAddSecoundMob < 41480){

			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv06;

		}else if(GameSettingMng.dAddSecoundMob >= 41480 && GameSettingMng.dAddSecoundMob < 401500){

			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv07;

		}else if(GameSettingMng.dAddSecoundMob >= 401500 && GameSettingMng.dAddSecoundMob < 3401000){

			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv08;

		}else if(GameSettingMng.dAddSecoundMob >= 3401000 && GameSettingMng.dAddSecoundMob < 6402000){

			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv09;

		}else if(GameSettingMng.dAddSecoundMob >= 6402000){

			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv10;

		}

	}

	/// <summary>
	/// 出口をタップしたときの処理
	/// </summary>
	public void throwMob(){

		// During tutorial steps 0 and 1, taps are counted. On the 15th tap, tapping is disabled,
		// progress is stored as 1 and the next tutorial popup opens.
		if (gsMng.getPPTutorial() <= 1) {
			
			iTutoTapNo ++;

			if(iTutoTapNo == 15){

				this.gameObject.GetComponent<BoxCollider>().enabled = false;

				gsMng.setPPTutorial(1);

				gpMng.closeTutoArrow();
				
				gpMng.tutorialBuyBtnChange();

				gpMng.tutorialPopUp(2);

			}

		}

		// The tap yield is added to the live total and the all-time total. uTapNoHis counts taps
		// and uTapMobNoHis sums yields.
		GameSettingMng.uGenerateMobNo += GameSettingMng.uAddTapMob;
		GameSettingMng.uGenerateMobNoAll += GameSettingMng.uAddTapMob;

		GameSettingMng.uTapNoHis ++;
		GameSettingMng.uTapMobNoHis += GameSettingMng.uAddTapMob;

		// Every tap starts its own pulse coroutine. Each one rewinds the tween, so rapid taps
		// restart the pulse.
		StartCoroutine("exitScalChange");

		goTmp = MyMethod.setInstantiate(ref goMob);

		MyMethod.setParrent(ref goTmp, ref goParrentObj, Vector3.one, new Vector3(-9f, 322f, 0f), "Under");

		twpMob = goTmp.GetComponent<TweenPosition>();
		twpMob.from = goTmp.transform.localPosition;

		float randomDrop = Random.Range(-600, 600);
		twpMob.to = new Vector3(randomDrop, -100f, 0f);
		twpMob.style = UITweener.Style.Once;
		twpMob.duration = 1.0f;
		// Tapped mice are always tagged TapMob, so they never enter the displayed-mouse count.
		goTmp.tag = "TapMob";

		// The label shows uAddTapMob as read when the coroutine starts, with comma grouping.
		StartCoroutine("waitForAddTapMob");

		// Removes foodMove from the drop tween's onFinished list, so the mouse does not start
		// wandering when its drop ends.
		goTmp.GetComponent<Food>().removeFoodMove();

		goTmp = null;

		gpMng.newItemIconChange(gpMng.jadgeNextExitItem());
	}

	/// <summary>
	/// 出口をタップしたときに一時的に表示する加算数値の表示
	/// </summary>
	/// <returns>The for add tap mob.</returns>
	private IEnumerator waitForAddTapMob(){

		GameObject goTmpLabel = MyMethod.setInstantiate(ref goAddMobNo);

		GameObject goTmpThis = this.gameObject;

		// The label is parented to the exit itself at its local origin and uses v3setLabeScale.
		MyMethod.setParrent(ref goTmpLabel, ref goTmpThis, v3setLabeScale, Vector3.zero, "Under");

		goTmpLabel.GetComponent<UILabel>().text = "+" + Label.WithComma(GameSettingMng.uAddTapMob);

		// Each tap's label lives 1.5 s independently, so labels from fast taps overlap.
		yield return new WaitForSeconds(1.5f);

		Destroy(goTmpLabel);

		goTmp			= null;
		goTmpThis 		= null;

	}

	/// <summary>
	/// 出口をタップしたときに出口のスケールを変更する
	/// </summary>
	/// <returns>The scal change.</returns>
	/// 
	private IEnumerator exitScalChange(){

		// Rewinding restarts the pulse from its from-scale. Waiting 2 × 0.05 = 0.1 s covers one
		// PingPong round trip before the tween is disabled.
		twsExit.ResetToBeginning();
		twsExit.enabled = true;
		
		yield return new WaitForSeconds(ftwsDuration * 2);

		twsExit.enabled = false;

	}

	/// <summary>
	/// 出口をタップしたときの出口のスケールの変動値の変更
	/// </summary>
	/// <param name="fromX">変更前X.</param>
	/// <param name="fromY">変更前Y.</param>
	/// <param name="toX">変更後X.</param>
	/// <param name="toY">変更後Y.</param>
	private void twsFromTo(float fromX, float fromY, float toX, float toY){
		
		// Only x and y are written; the z values of from and to stay as they were.
		twsExit.from.x = fromX;
		twsExit.from.y = fromY;
		
		twsExit.to.x = toX;
		twsExit.to.y = toY;

	}

	/// <summary>
	/// 使っているアイテムにあわせて見出口の画像を変更する
	/// </summary>
	/// <param name="LvNo">Lv no.</param>
	public void changeExit(int LvNo){

		// Scale is reset to 1 before the pulse range is set to 1→1.2, so switching levels
		// mid-pulse does not leave the exit enlarged.
		this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

		twsFromTo(1f, 1f, 1.2f, 1.2f);

		v3setLabeScale = new Vector3(1f, 1f, 1f);

		// A LvNo outside 0–5 matches no case and leaves the sprite and collider unchanged. Level 5
		// gets a larger hit box, 230×207 centred at y 21, and level 0 sits lower, at y -12.
		switch (LvNo) {
			case 0:
				uisExit.spriteName = "exit00";
				this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, -12f, 0f);
				this.gameObject.GetComponent<BoxCollider>().size = new Vector3(155f, 172f, 0f);
				break;
			case 1:
				uisExit.spriteName = "exit01";
				this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, 5.4f, 0f);
				this.gameObject.GetComponent<BoxCollider>().size = new Vector3(155f, 172f, 0f);
				break;
			case 2:
				uisExit.spriteName = "exit02";
				this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, 5.4f, 0f);
				this.gameObject.GetComponent<BoxCollider>().size = new Vector3(155f, 172f, 0f);
				break;
			case 3:
				uisExit.spriteName = "exit03";
				this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, 5.4f, 0f);
				this.gameObject.GetComponent<BoxCollider>().size = new Vector3(155f, 172f, 0f);
				break;
			case 4:
				uisExit.spriteName = "exit04";
				this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, 5.4f, 0f);
				this.gameObject.GetComponent<BoxCollider>().size = new Vector3(155f, 172f, 0f);
				break;
			case 5:
				uisExit.spriteName = "exit05";
				this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0f, 21f, 0f);
				this.gameObject.GetComponent<BoxCollider>().size = new Vector3(230f, 207f, 0f);
				break;
		}

	}

}
