// Stand-in for the iTween animation library (global namespace): MoveTo and ShakePosition really
// move the object over "time" seconds in its local space; Stop ends them. Only the members the
// game calls.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, pingPong }

	private bool shake;
	private Vector3 start, target;
	private float time = 1f, elapsed;
	private LoopType loopType = LoopType.none;
	private bool stopped;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves to the given x, y and z (the others stay), with "looptype" and "time".</summary>
	public static void MoveTo(GameObject target, Hashtable args) => Begin(target, args, false);

	/// <summary>Shakes by up to the given x, y and z amounts, fading out over "time", then returns.</summary>
	public static void ShakePosition(GameObject target, Hashtable args) => Begin(target, args, true);

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components.ToArray())
		{
			if (c is iTween tween)
			{
				tween.stopped = true;
				Destroy(tween);
			}
		}
	}

	private static void Begin(GameObject go, Hashtable args, bool shake)
	{
		iTween tween = go.AddComponent<iTween>();
		tween.shake = shake;
		tween.start = go.transform.localPosition;
		Vector3 amount = shake ? Vector3.zero : tween.start;
		if (args.ContainsKey("x")) amount.x = System.Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) amount.y = System.Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) amount.z = System.Convert.ToSingle(args["z"]);
		tween.target = amount;
		if (args.ContainsKey("time")) tween.time = System.Convert.ToSingle(args["time"]);
		if (args.ContainsKey("looptype")) tween.loopType = (LoopType)args["looptype"];
	}

	private void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		float t = time > 0f ? elapsed / time : 1f;
		if (shake)
		{
			float fade = 1f - Mathf.Clamp01(t);
			transform.localPosition = start + new Vector3(Random.Range(-target.x, target.x), Random.Range(-target.y, target.y), Random.Range(-target.z, target.z)) * fade;
			if (t >= 1f) Finish(start);
			return;
		}
		if (t >= 1f && loopType == LoopType.none) { Finish(target); return; }
		if (loopType == LoopType.pingPong) { t %= 2f; if (t > 1f) t = 2f - t; }
		transform.localPosition = Vector3.LerpUnclamped(start, target, t);
	}

	private void Finish(Vector3 last)
	{
		transform.localPosition = last;
		stopped = true;
		Destroy(this);
	}
}
