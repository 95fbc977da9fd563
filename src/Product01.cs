/*
 * Caches the TweenPosition components of two assigned objects when the component wakes. Nothing in
 * this class uses them afterwards.
 */
using UnityEngine;

public class Product01 : MonoBehaviour {

	public GameObject goShizuku01;

	public GameObject goShizuku02;

	private TweenPosition twpShizuku01;
	private TweenPosition twpShizuku02;



	private void Awake ()
	{
		twpShizuku01 = goShizuku01.GetComponent<TweenPosition>(); 

		twpShizuku02 = goShizuku02.GetComponent<TweenPosition>(); 


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
