/*
 * Turns a click into a SendMessage call on a chosen target object, optionally after a fixed delay
 * and with a scale tween. OnClick resolves goTarget from BtnTarget and starts the tween coroutine
 * when BtnAnimFlg is set. It then either sends strFuncName at once or hands off to scOnClick,
 * which waits fWaitSecond before sending. Nothing happens while GameStatusMng.bEffectNowFlg is
 * true or strFuncName is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using MyLibrary;

public class BtnMng : MonoBehaviour
{
	public bool bWait;
    public MyDataType.EnumBtnTarget BtnTarget;
    public string strTOName;
    public string strFuncName;
    private GameObject goTarget;

    public string[] strArrArg = new string[0];

    private bool noRendaFlg;

	private float fWaitSecond = 0.5f;

	/// <summary>
	/// TweenScaleの取得用
	/// </summary>
	private TweenScale twsBtn;

	/// <summary>
	/// Btnのアニメーションを動かすかどうか
	/// </summary>
	public bool BtnAnimFlg;

	/// <summary>
	/// TweenScaleの時間の取得
	/// </summary>
	public float fTwsDuration;

	private void Awake()
	{
		if(BtnAnimFlg)
		{
			twsBtn = gameObject.GetComponent<TweenScale>();
			// Read only when BtnAnimFlg is true, so a TweenScale component is then required, and
			// the tween's own duration replaces any value set in the Inspector.
			fTwsDuration = twsBtn.duration;

		}
	}
	
    void OnClick()
	{
		if(false == GameStatusMng.bEffectNowFlg)
		{
	        if(string.Empty != strFuncName)
	        {
	            switch(BtnTarget)
	            {
	                case MyDataType.EnumBtnTarget.Manager:
	                    goTarget = GameObject.FindGameObjectWithTag("Manager");
	                    break;
	                case MyDataType.EnumBtnTarget.MainPanel:
	                    goTarget = GameObject.FindGameObjectWithTag("MainPanel");
	                    break;
	                case MyDataType.EnumBtnTarget.Other:
	                    // Returns null when no object has that name, which ends OnClick at the
	                    // null check.
	                    goTarget = GameObject.Find(strTOName);
	                    break;
	                case MyDataType.EnumBtnTarget.Self:
	                    goTarget = gameObject;
	                    break;
	                case MyDataType.EnumBtnTarget.Parrent:
	                    goTarget = gameObject.transform.parent.gameObject;
	                    break;
	            }
	
				/// <summary>
				/// Btn用のアクション
				/// </summary>
				if(BtnAnimFlg)
				{
					// Runs before the null check, so the tween plays even when no target is found.
					btnAnm();
				}

				if(null == goTarget) return;
	
	            if(bWait)
	            {
	                StartCoroutine("scOnClick");
	            }
	            else
	            {
	                if(0 < strArrArg.Length)
	                {
	                    // The whole array goes as one argument, so the receiving method takes a
	                    // single string[].
	                    goTarget.SendMessage(strFuncName, strArrArg);
	                }
	                else
	                {
	                    goTarget.SendMessage(strFuncName);
	                }
	            }
	        }
		}
	}
	
    IEnumerator scOnClick()
    {
        // goTarget is a field, so a second click during this wait can change which object receives
        // the message.
        yield return new WaitForSeconds(fWaitSecond);

        if(0 < strArrArg.Length)
        {
            goTarget.SendMessage(strFuncName, strArrArg);
        }
        else
        {
            goTarget.SendMessage(strFuncName);
        }
    }

	/// <summary>
	/// Btn用のアニメーション
	/// </summary>
	private void btnAnm()
	{
		StartCoroutine("waitForBtnAnm");
	}
	private IEnumerator waitForBtnAnm()
	{
		twsBtn.enabled = true;
		
		// Waits four tween durations before resetting. With a duration of 0.25 that is 1 second,
		// after which the scale is forced back to Vector3.one.
		yield return new WaitForSeconds(fTwsDuration*4);
		
		gameObject.transform.localScale = Vector3.one;
		
		twsBtn.enabled = false;
	}
}
