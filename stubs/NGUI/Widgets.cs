// Stand-in for the NGUI widget kit (global namespace, as NGUI has them): UIWidget, UISprite,
// UILabel, UISpriteAnimation, UIPanel, UIScrollView, UICamera and EventDelegate, only the members
// the game calls. Nothing is drawn: a sprite is its name, a label its text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] private int mDepth;
	[SerializeField] private Color mColor = Color.white;

	public int depth { get => mDepth; set => mDepth = value; }
	public Color color { get => mColor; set => mColor = value; }
	public float alpha { get => mColor.a; set => mColor.a = value; }
}

public class UISprite : UIWidget
{
	[SerializeField] private string mSpriteName = "";

	public string spriteName { get => mSpriteName; set => mSpriteName = value; }
}

public class UILabel : UIWidget
{
	[SerializeField] private string mText = "";

	public string text { get => mText; set => mText = value ?? ""; }

	/// <summary>The link under the tap: the stand-in lays no glyphs out, so a label's one
	/// [url=...] link is under every tap on it; null when the text holds none.</summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		Match m = Regex.Match(mText, @"\[url=([^\]]*)\]");
		return m.Success ? m.Groups[1].Value : null;
	}
}

/// <summary>Steps its sprite through the frames namePrefix + 1 .. namePrefix + frameCount (the
/// atlas that NGUI reads them from is left out, so the frame count is a setting).</summary>
public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] private int mFPS = 30;
	[SerializeField] private string mPrefix = "";
	[SerializeField] private bool mLoop = true;
	public int frameCount = 2;

	private UISprite mSprite;
	private float mDelta;
	private int mIndex;
	private bool mActive = true;

	public int framesPerSecond { get => mFPS; set => mFPS = value; }
	public string namePrefix { get => mPrefix; set => mPrefix = value; }
	public bool loop { get => mLoop; set => mLoop = value; }

	private string Frame(int index) => mPrefix + (index + 1);

	private void Start() { mSprite = GetComponent<UISprite>(); }

	private void Update()
	{
		if (!mActive || frameCount < 2 || mFPS <= 0 || mSprite is null) return;
		mDelta += Time.deltaTime;
		float rate = 1f / mFPS;
		if (rate >= mDelta) return;
		mDelta -= rate;
		if (++mIndex >= frameCount)
		{
			mIndex = 0;
			mActive = mLoop;
		}
		if (mActive) mSprite.spriteName = Frame(mIndex);
	}

	public void Play() { mActive = true; }

	public void ResetToBeginning()
	{
		mActive = true;
		mIndex = 0;
		mSprite ??= GetComponent<UISprite>();
		if (mSprite != null) mSprite.spriteName = Frame(0);
	}
}

public class UIPanel : MonoBehaviour
{
}

/// <summary>Keeps the drag amount it is given (0..1 on each axis of the scroll range).</summary>
public class UIScrollView : MonoBehaviour
{
	public Vector3 dragAmount;

	public void SetDragAmount(float x, float y, bool updateScrollbars) { dragAmount = new Vector3(x, y, 0f); }
}

/// <summary>NGUI's camera turns a touch into OnClick on the object under it.</summary>
public class UICamera : MonoBehaviour
{
	public static Vector3 lastWorldPosition;

	/// <summary>A tap on the object: it reaches only an object active in the hierarchy with an
	/// enabled BoxCollider, and sends it OnClick. Returns why it could not, or null.</summary>
	public static string Tap(GameObject go)
	{
		if (go is null) return "not found";
		if (!go.activeInHierarchy) return "inactive";
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box is null) return "no collider";
		if (!box.enabled) return "collider off";
		lastWorldPosition = go.transform.position;
		Engine.SendMessage(go, "OnClick", false, null, false);
		return null;
	}
}

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;

	public EventDelegate() { }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public bool Equals(Callback callback) => callback != null && ReferenceEquals(callback.Target, target) && callback.Method.Name == methodName;

	public static bool Remove(List<EventDelegate> list, Callback callback) => list != null && list.RemoveAll(d => d.Equals(callback)) > 0;

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
		{
			if (d.target == null) continue;
			MethodInfo m = d.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == d.methodName && x.GetParameters().Length == 0);
			if (m == null) { Debug.LogError("EventDelegate: no method " + d.methodName); continue; }
			try { m.Invoke(d.target, null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + d.methodName + "\n" + e.InnerException.StackTrace); }
		}
	}
}
