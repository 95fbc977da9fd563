/*
 * At start, builds the layout that matches the screen direction in MyNgui.Scalable.E_Direction. It
 * instantiates "InstantiateVertical" or "InstantiateHorizontal" and parents it under goUI with
 * "Under" or "Left". Any other direction creates nothing.
 */
using UnityEngine;

public class Sample : MonoBehaviour {
	
	public GameObject goUI;

	// Use this for initialization
	void Start () {

		switch(MyNgui.Scalable.E_Direction) {
		case MyNgui.Scalable.enumDirection.Vertical:
			GameObject obj = MyLibrary.MyMethod.setInstantiate("InstantiateVertical");
			MyLibrary.MyMethod.setParrent(ref obj, ref goUI, "Under");
			break;
			
		case MyNgui.Scalable.enumDirection.Horizontal:
			// The obj declared in the Vertical case is in scope for the whole switch block, so it
			// is assigned here without a new declaration.
			obj = MyLibrary.MyMethod.setInstantiate("InstantiateHorizontal");
			MyLibrary.MyMethod.setParrent(ref obj, ref goUI, "Left");
			break;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
