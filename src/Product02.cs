using UnityEngine;

public class Product02 : MonoBehaviour {


	private void Awake ()
	{

	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void setloopPos()
	{

	}
}
