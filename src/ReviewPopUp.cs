/*
 * Closes the popup by destroying the GameObject this component sits on.
 */
using UnityEngine;

public class ReviewPopUp : MonoBehaviour {

	public void closePopUpReview()
	{
		Destroy(base.gameObject);
	}

}
