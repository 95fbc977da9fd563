/*
 * Gives each star's scale tween a random start delay.
 */
using UnityEngine;

public class StarShine : MonoBehaviour {

	TweenScale twsStar;

	void Awake(){
		twsStar	= gameObject.GetComponent<TweenScale>();
		// The integer overload excludes its maximum, so the delay is 1, 2 or 3 seconds.
		twsStar.delay	= Random.Range(1,4);

	}
}
