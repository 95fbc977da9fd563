/*
 * Shows a string as a row of UISprite characters. The first child is used as a template and copied
 * for each extra character. Characters are placed from right to left, and children left over from
 * a longer earlier string are destroyed.
 */
using UnityEngine;


public class NumbersSprite : MonoBehaviour {
	public float padding;
	public string spriteNamePrefix = string.Empty;
	public string spriteNameSuffix = string.Empty;

	public void setNumber (string score)
	{
		string str = score;
		int length = str.Length;
		
		GameObject originalObj = transform.GetChild(0).gameObject;
		Vector3 scale = originalObj.transform.localScale;
		Vector3 originalPos = originalObj.transform.localPosition;
		
		GameObject obj = null;
		
		
		
		for (int i=0; i<length; i++){
			// i = 0 is the last character, which takes the template's slot. With scale.x 20 and
			// padding 2, new copies sit at x = -22, -44 and so on.
			int displayNumberIndex = length-1-i; // the number in the place of the i-th
			string s = str.Substring(displayNumberIndex, 1);
			
			// create/copy a UISprite
			if (transform.GetChildCount() <= i){
				obj = Instantiate(originalObj) as GameObject; // copy
				obj.transform.parent = transform;
				
				obj.transform.localPosition = new Vector3(-(scale.x + padding)*(i), originalPos.y, originalPos.z);
				obj.transform.localScale = scale;
			} else {
				obj = transform.GetChild(i).gameObject;
			}
			
			// set a number
			UISprite uisprite = obj.GetComponent<UISprite>();
			// A comma and a dot use dedicated sprites. Every other character maps to prefix +
			// character + suffix.
			if (s == ","){
				uisprite.spriteName = "numbersmallkanma";
			} else if (s == ".") {
				uisprite.spriteName = "numbersmalldot";
			}else {
				uisprite.spriteName = spriteNamePrefix + s + spriteNameSuffix;
			}
		}
		
		// 桁落ちの場合は、余った要素を削除する。（スコアのリセット時）
		if (length < transform.GetChildCount()){
			// Destroy takes effect at the end of the frame, so the child count and indices stay
			// stable during this loop.
			for (int end=transform.GetChildCount(), i=length; i<end; i++){
				Destroy(transform.GetChild(i).gameObject);
			}
		}
	}
}
