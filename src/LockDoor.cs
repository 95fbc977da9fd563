/*
 * Plays the unlock animation of a locked door: keyhole turn and fade, a shine, the two doors
 * sliding, then a shake, after which the door object destroys itself. While it runs the scroll
 * view is disabled and GameStatusMng's effect flag is set, both restored at the end.
 */
using UnityEngine;
using System.Collections;

public class LockDoor : MonoBehaviour {

	private GameObject	goKeyHole;
	private GameObject	goRightDoor;
	private GameObject	goLeftDoor;
	private GameObject	goShine;
	
	private GameObject	goUIRoot;
	private GamePlayMng	gpMng;
	private GameStatusMng gsMng;
	private GameObject	goExite;

	private UIScrollView uidSrlView;

	// Unityメソッド
    //
	void Awake() {
		// Each child must exist; FindChild returns null otherwise and .gameObject throws.
		goKeyHole = this.gameObject.transform.FindChild("KeyHole").gameObject;
		goRightDoor = this.gameObject.transform.FindChild("RightDoor").gameObject;
		goLeftDoor = this.gameObject.transform.FindChild("LeftDoor").gameObject;
		goShine = this.gameObject.transform.FindChild("Shine").gameObject;
		uidSrlView = GameObject.Find("ScrollView").GetComponent<UIScrollView>();
// Shineは非表示にして、エフェクトでOpenした後に表示する
		goShine.SetActive(false);

		goUIRoot = GameObject.FindWithTag("Manager");
		gpMng = goUIRoot.GetComponent<GamePlayMng>();
		gsMng = goUIRoot.GetComponent<GameStatusMng>();
	}

	public void shakeOpen(int lockObjNo) {
		// Uses the string form of StartCoroutine, which passes the single int argument.
		StartCoroutine("waitForOpen",lockObjNo);
	}
	
	/// <summary>
	/// The waits add up to 7.1 seconds, plus 1.2 more when a tutorial popup follows.
	/// </summary>
	private IEnumerator waitForOpen(int lockObjNo) {
		gsMng.changeEffectFlg(true);
		uidSrlView.enabled = false;
		yield return new WaitForSeconds(1f);

		goKeyHole.GetComponent<TweenRotation>().enabled = true;
		SoundManager.Instance.PlaySE(6);
		yield return new WaitForSeconds(0.2f);
		goKeyHole.GetComponent<TweenRotation>().enabled = false;
		yield return new WaitForSeconds(1f);
		goKeyHole.GetComponent<TweenScale>().enabled = true;
		goKeyHole.GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(0.4f);
		Destroy(goKeyHole);
		SoundManager.Instance.PlaySE(4);
		goShine.SetActive(true);
		yield return new WaitForSeconds(0.5f);

		goRightDoor.GetComponent<TweenPosition>().enabled = true;
		goLeftDoor.GetComponent<TweenPosition>().enabled = true;

		yield return new WaitForSeconds(1f);

		goShine.GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		Destroy(goShine);
		iTween.ShakePosition(gameObject, iTween.Hash("y", 0.008f, "time", 5f));
		yield return new WaitForSeconds(2.5f);

		// The tutorial moves on only for the door under sub01 at step 2 or under sub02 at step 6.
		if(this.gameObject.transform.parent.name == "sub01") {
			if(GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>().getPPTutorial() == 2) {
				yield return new WaitForSeconds(1.2f);
				gpMng.tutorialPopUp(3);
			}
		}
		if(this.gameObject.transform.parent.name == "sub02") {
			if(GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>().getPPTutorial() == 6) {
				yield return new WaitForSeconds(1.2f);
				gpMng.tutorialPopUp(7);
			}
		}

		// Lock numbers 2 to 10 turn on the new-item icon; 1 and any other value do not.
		switch (lockObjNo) {
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
			gpMng.newItemIconChange(true);
			break;
		}

		uidSrlView.enabled = true;
		
		gsMng.changeEffectFlg(false);
		Destroy (gameObject);

	}
}
