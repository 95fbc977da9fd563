using UnityEngine;

public class URL_Label : MonoBehaviour {

	void OnClick()
	{
		UILabel lbl = GetComponent<UILabel>();

		// This function will return the URL underneath the sender's mouse, or touch
		string url = lbl.GetUrlAtPosition(UICamera.lastWorldPosition);

		Debug.Log("Clicked on: " + url);

		// A click that missed every link gives no URL, and nothing is opened.
		if (!string.IsNullOrEmpty(url)) Application.OpenURL(url);
	}
}
