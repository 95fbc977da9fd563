/*
 * Randomises a falling wing at Awake: its horizontal lane, start scale, tween durations and
 * flutter rate. resetPos re-randomises these values and replays the fall from the start.
 */
using UnityEngine;

/// <summary>
/// 女王の両サイドの羽用のスクリプト
/// </summary>
public class FallWing : MonoBehaviour {

	/// <summary>
	/// 羽が落下するのに使う移動量用スクリプト格納用
	/// </summary>
	private TweenPosition twpWing;

	/// <summary>
	/// 羽の回転スケールの変動用のスクリプト格納用
	/// </summary>
	private TweenScale twsWing;

	/// <summary>
	/// 羽の揺れるサス調整用のスクリプト格納用
	/// </summary>
	private UISpriteAnimation uisaWing;

	private void Awake () {

		twpWing = this.gameObject.GetComponent<TweenPosition>();

		twsWing = this.gameObject.GetComponent<TweenScale>();

		uisaWing = this.gameObject.GetComponent<UISpriteAnimation>();

		posSet();

	}

	/// <summary>
	/// 両サイドから下に落ちる移動量が回転量、移動時間、揺れるサスをランダムに調整
	/// </summary>
	private void posSet(){

		twpWing.from.x = Random.Range(-330f, 330f);
		// Matching to.x to from.x makes the wing fall straight down.
		twpWing.to.x = twpWing.from.x;
		// The integer overload gives whole seconds from 5 to 9.
		twpWing.duration = Random.Range(5, 10);

		twsWing.from.x = (Random.Range(0.5f, 1.0f));
		twsWing.from.y = twsWing.from.x;
		twsWing.duration = Random.Range(5, 10);
		uisaWing.framesPerSecond = Random.Range(1, 6);

	}

	/// <summary>
	/// 羽の移動量をリセットして再度、移動量、時間を調整させる
	/// </summary>
	public void resetPos(){

		posSet();
		twpWing.ResetToBeginning();
		twpWing.enabled = true;

	}

}
