using UnityEngine;

public class URL_Label : MonoBehaviour {

	void OnClick()
	{
		UILabel lbl = GetComponent<UILabel>();

		// This function will return the URL underneath the sender's mouse, or touch
		string url = lbl.GetUrlAtPosition(UICamera.lastWorldPosition);

		Debug.Log("Clicked on: " + url);

		// Passes the result to OpenURL unchecked, even when the click missed every link.
		Application.OpenURL(url);
	}
}
