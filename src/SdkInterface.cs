/*
 * Bridges to Java methods on the current Android activity: each public call fetches UnityPlayer's
 * currentActivity and calls a method on it by name. mmInitialize and OnBillingResult do nothing,
 * and OnLoginResult only logs.
 */
using UnityEngine;

public class SdkInterface
{
	private AndroidJavaClass mJc;

	private AndroidJavaObject mJo;

	public void mmInitialize(string loginIndex)
	{
	}

	private void OnLoginResult(string result)
	{
		Debug.Log("BillingResult=" + result);
	}

	public void telecomBillInterface(string billingIndex, string cpParam, string productID)
	{
		// The activity is looked up again on every call, overwriting mJc and mJo, and the named
		// Java method must accept these three strings.
		this.mJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.mJo = this.mJc.GetStatic<AndroidJavaObject>("currentActivity");
		this.mJo.Call("TelecomPay", billingIndex, cpParam, productID);
	}

	public void moreGames()
	{
		this.mJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.mJo = this.mJc.GetStatic<AndroidJavaObject>("currentActivity");
		this.mJo.Call("moreGames");
	}

	public void exitGameInterface()
	{
		this.mJc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.mJo = this.mJc.GetStatic<AndroidJavaObject>("currentActivity");
		this.mJo.Call("exitGame");
	}

	private void OnBillingResult(string result)
	{
	}
}
