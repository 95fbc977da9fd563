/*
 * Fills one UILabel with a text chosen by its GameObject's name, reading counts and rates from
 * static GameSettingMng fields. For the running count label it also starts a loop that adds the
 * per-second gain each tick, carrying fractions between ticks, and re-arms itself with Invoke. The
 * static WithComma overloads do the number formatting.
 */
using UnityEngine;
using System.Collections.Generic; // Listを使用する上で、必要となる。

public class Label : MonoBehaviour {

	
	private UILabel		uilObj;
	/// <summary>
	/// Fraction of a unit left over from earlier ticks, kept below 1 after each tick.
	/// </summary>
	private double dRemainderMob;

	private GameObject	goUIRoot;
	private GameSettingMng gsm;


	// Unityメソッド
    //
	void Awake() {
		goUIRoot = GameObject.Find("UI Root");
		gsm    = goUIRoot.GetComponent<GameSettingMng>();
		uilObj = this.gameObject.GetComponent<UILabel>();
	}


	void Start () {
		dispProduct();
		if(this.gameObject.name == "Label_NowMobAdd") {
			dispAddSecoundMob();
		}
	}

	/// <summary>
	/// Names with no case leave the text unchanged; detail1 truncates the held amount to int before
	/// formatting.
	/// </summary>
	public void dispProduct() {
		switch (this.gameObject.name) {
		case "Product01_detail1":
			uilObj.text = GameSettingMng.sProduct01Name + " : " + WithComma((int)GameSettingMng.dItemProductHave01);
			break;
		case "Product02_detail1":
			uilObj.text = GameSettingMng.sProduct02Name + " : " + WithComma((int)GameSettingMng.dItemProductHave02);
			break;
		case "Product03_detail1":
			uilObj.text = GameSettingMng.sProduct03Name + " : " + WithComma((int)GameSettingMng.dItemProductHave03);
			break;
		case "Product04_detail1":
			uilObj.text = GameSettingMng.sProduct04Name + " : " + WithComma((int)GameSettingMng.dItemProductHave04);
			break;
		case "Product05_detail1":
			uilObj.text = GameSettingMng.sProduct05Name + " : " + WithComma((int)GameSettingMng.dItemProductHave05);
			break;
		case "Product06_detail1":
			uilObj.text = GameSettingMng.sProduct06Name + " : " + WithComma((int)GameSettingMng.dItemProductHave06);
			break;
		case "Product07_detail1":
			uilObj.text = GameSettingMng.sProduct07Name + " : " + WithComma((int)GameSettingMng.dItemProductHave07);
			break;
		case "Product08_detail1":
			uilObj.text = GameSettingMng.sProduct08Name + " : " + WithComma((int)GameSettingMng.dItemProductHave08);
			break;
		case "Product09_detail1":
			uilObj.text = GameSettingMng.sProduct09Name + " : " + WithComma((int)GameSettingMng.dItemProductHave09);
			break;
		case "Product10_detail1":
			uilObj.text = GameSettingMng.sProduct10Name + " : " + WithComma((int)GameSettingMng.dItemProductHave10);
			break;
			
		case "Product01_detail2":
		case "Product02_detail2":
		case "Product03_detail2":
		case "Product04_detail2":
		case "Product05_detail2":
		case "Product06_detail2":
		case "Product07_detail2":
		case "Product08_detail2":
		case "Product09_detail2":
		case "Product10_detail2":
			double proLabel = GameSettingMng.dAddFixSecoundMobPro(this.gameObject.name);
			uilObj.text = WithComma(proLabel) + "/秒";
			break;
		}

		if(this.gameObject.name == "Label_NowMobNo") {
			uilObj.text = GameSettingMng.uGenerateMobNo.ToString() + "匹";
			// Starts the self-repeating dispLabel loop; calling dispProduct again on this label
			// starts a second loop.
			dispLabel();
		}
	}

	void Update () {
		
	}


	// public => ターゲットのコンポーネント内のメソッドが実行可能になる。
	public static string WithComma(int Obj) {
		// For example 1234567 gives 1,234,567, using the current culture's group separator.
		return string.Format("{0:#,0}", Obj);
	}

	public static string WithComma(ulong Obj) {
        return string.Format("{0:#,##0}", Obj);
    }

	/// <summary>
	/// Truncates to one decimal, formats with "n" and drops the last character: with two default
	/// decimals 1234.56 becomes 1234.5, then 1,234.50, then 1,234.5.
	/// </summary>
	public static string WithComma(double Obj) {
		double dObj = ToRoundDown(Obj,1);
		string strTmp = dObj.ToString("n");
		return strTmp.Remove(strTmp.Length-1);
    }

    // 指定した桁数で切り捨てを行う
    public static double ToRoundDown(double dValue, int iDigits) {
        // Truncates toward zero: (1.27, 1) gives floor(12.7)/10 = 1.2 and (-1.27, 1) gives
        // ceiling(-12.7)/10 = -1.2.
        double dCoef = System.Math.Pow(10, iDigits); 
        return dValue > 0 ? System.Math.Floor(dValue * dCoef) / dCoef :
                            System.Math.Ceiling(dValue * dCoef) / dCoef;
    }

	public void dispLabel() {
		gsm.totalAddMob();
		// Example with rate 2.5 and split 2: each tick adds floor(1.25) = 1 and carries 0.25, so
		// the fourth tick adds 2 and the four ticks total 5.
		double dAddTm = System.Math.Floor(GameSettingMng.dAddSecoundMob / GameSettingMng.iLabelTimeSplit);
		dRemainderMob += (GameSettingMng.dAddSecoundMob / GameSettingMng.iLabelTimeSplit) - dAddTm;
		if(1f <= dRemainderMob) {
			dAddTm += 1f;
			dRemainderMob -= 1f;
		}
		// Only the running count label adds; the status screen's total label shows the same
		// count through this method and must not add it a second time.
		if(this.gameObject.name == "Label_NowMobNo") {
			GameSettingMng.uGenerateMobNo += (ulong)dAddTm;
			GameSettingMng.uGenerateMobNoAll += (ulong)dAddTm;
			uilObj.text = WithComma(GameSettingMng.uGenerateMobNo) + "体";
		}else if(this.gameObject.name == "GenerateMobNoAlls") {
			uilObj.text = WithComma(GameSettingMng.uGenerateMobNoAll) + "体";
		}
		// Reschedules itself every fLabelUpTime seconds, so each call keeps the loop going.
		Invoke ("dispLabel", GameSettingMng.fLabelUpTime);
	}

	public void dispAddSecoundMob() {
		gsm.totalAddMob();
		uilObj.text = WithComma(GameSettingMng.dAddSecoundMob) + " /秒";
	}

	public void dispMonsDfLabel() {
		if(this.gameObject.name == "Text_MonsDfHaveLabel") {
			uilObj = this.gameObject.GetComponent<UILabel>();
			uilObj.text = "所持数：" + WithComma(GameSettingMng.iDefeatMonstarHave);
		}
		if(this.gameObject.name == "Text_MonsDfMaxHaveLabel") {
			uilObj = this.gameObject.GetComponent<UILabel>();
			uilObj.text = "最大所持数：" + WithComma(GameSettingMng.iDefeatMonstarHaveMax);
		}
	}
	
}
