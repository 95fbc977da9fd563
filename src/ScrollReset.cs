/*
 * Scrolls the UIScrollView on the same object by setting its drag amount. resetScroll moves it to
 * (0, 0). tutorial06Scroll moves it to vertical 0.2. Awake must have cached the view first.
 */
using UnityEngine;

public class ScrollReset : MonoBehaviour {
	
	UIScrollView sv;
	
	private void Awake ()
	{
		sv = base.gameObject.GetComponent<UIScrollView> (); 
		
		
		
	}
	
	
	public void resetScroll()
	{
		
		sv.SetDragAmount (0, 0, false);
		
		return;
	}

	public void tutorial06Scroll(){
		sv.SetDragAmount (0, 0.2f, false);
	}
}
