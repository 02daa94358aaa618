/*
 * Unity component with interstitial request and show methods; both bodies are empty, so calls do
 * nothing.
 */
using UnityEngine;

public class AdSDK : MonoBehaviour
{
	
	public void RequestInterstitial()
	{
	}

	public void ShowInterstitial()
	{
	}
}
