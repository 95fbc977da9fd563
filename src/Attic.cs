/*
 * Changes this object's sprite to match stored item progress, and at start spawns copies of
 * goMouse under it. Awake caches the object as the parent, then Start spawns the copies before
 * picking the sprite from PlayerPrefs keys.
 */
using MyLibraryIkusei;
using UnityEngine;

using CharaAll = Food;

using MyLibrary;


/// <summary>
/// 
/// 屋根裏用のスクリプト
/// 
/// アイテムを所持しているかによって画像を変化させる
/// 
/// 
/// </summary>
public class Attic : MonoBehaviour 
{

	/// <summary>
	/// MobReSpwnから受け取るオブジェクト
	/// </summary>
	public GameObject goMouse;
	/// <summary>
	/// 生成したオブジェクト
	/// </summary>
	private GameObject goTmp;
	/// <summary>
	/// 生成したオブジェクトの親オブジェクト
	/// </summary>
	private GameObject goParrentObj;

	/// <summary>
	/// ネズミの最大数
	/// </summary>
	public int iMouseScreenNo = 4;

	private void Awake()
	{
		// Kept in a field so generateMob can pass it by ref, and set in Awake so it exists before
		// Start runs.
		goParrentObj = gameObject;
	}
	// Use this for initialization
	void Start () 
	{
		/// <summary>
		/// mobをスクリーン上に生成する
		/// </summary>
		for(int i=0; i<iMouseScreenNo; i++)
		{
			generateMob();
		}

		/// <summary>
		/// 画像の変更
		/// </summary>
		changeAtticNow();
	}
	
	/// <summary>
	/// mobを生成する
	/// </summary>
	private void generateMob()
	{
		// goTmp is overwritten on each call, so after Start it refers only to the last copy made.
		goTmp = MyMethod.setInstantiate(ref goMouse);
		
		MyMethod.setParrent(ref goTmp, ref goParrentObj, Vector3.one,
		                    new Vector3(7f, 266f, 0),
		                    "Under");
	}

	/// <summary>
	/// 画像の変更
	/// </summary>
	private void changeAtticNow()
	{
		// 5を持っているかどうか
		if(2 == PlayerPrefs.GetInt("ItemExit05"))
		{
			// Keys are checked from 05 down to 01 and the first one equal to 2 wins, while missing
			// keys read as 0. Example: ItemExit03 = 2 and ItemExit05 = 1 gives top_back3, and no
			// key equal to 2 falls through to top_back0.
			gameObject.GetComponent<UISprite>().spriteName = "top_back5";
		}
		else if(2 == PlayerPrefs.GetInt("ItemExit04"))
		{
			gameObject.GetComponent<UISprite>().spriteName = "top_back4";
		}
		else if(2 == PlayerPrefs.GetInt("ItemExit03"))
		{
			gameObject.GetComponent<UISprite>().spriteName = "top_back3";
		}
		else if(2 == PlayerPrefs.GetInt("ItemExit02"))
		{
			gameObject.GetComponent<UISprite>().spriteName = "top_back2";
		}
		else if(2 == PlayerPrefs.GetInt("ItemExit01"))
		{
			gameObject.GetComponent<UISprite>().spriteName = "top_back1";
		}
		else
		{
			gameObject.GetComponent<UISprite>().spriteName = "top_back0";
		} 

	}
}
