/*
 * Turns off Unity analytics, works out from PlayerPrefs whether this is a first run, and starts a
 * coroutine that holds back the ByteDance SDK initialization until the first-run flag turns false.
 */
using System.Collections;
using System.Collections.Generic;
using ByteDance.Union;
using UnityEngine;
using UnityEngine.Analytics;

public class SDK : MonoBehaviour
{
	void Awake()
	{
		Analytics.enabled = false;
		Analytics.deviceStatsEnabled = false;
		Analytics.initializeOnStartup = false;
		Analytics.limitUserTracking = false;
		PerformanceReporting.enabled = false;
		if (PlayerPrefs.GetInt("Num") == 0)
		{
			ManagerControl.isFirstPlay = true;
		}
		else
		{
			ManagerControl.isFirstPlay = false;
		}
		// The stored "first" string overrides the Num check; with neither key set, GetInt returns
		// 0, so the player counts as new.
		if (PlayerPrefs.GetString("first") == "true")
		{
			ManagerControl.isFirstPlay = true;
		}
		if (PlayerPrefs.GetString("first") == "false")
		{
			ManagerControl.isFirstPlay = false;
		}
		if (ManagerControl.isFirstPlay == true)
		{
			PlayerPrefs.SetString("first", "true");
			PlayerPrefs.SetInt("Num", 0);
			PlayerPrefs.Save();
		}
	}

	void Start()
	{
		StartCoroutine("InitIE");
	}

	private void InitSDK()
	{
		LGSDKCore.Init((lgInitSuccessInfo) =>
		{
			Debug.Log($"deviceID = {lgInitSuccessInfo.DeviceID}" +
			$"--installID =  {lgInitSuccessInfo.InstallID}" +
			$"--ssID = {lgInitSuccessInfo.SsID}" +
			$"--userUniqueID={lgInitSuccessInfo.UserUniqueID}");
		}, (errorCode, errorMessage) =>
		{
			Debug.Log($"Init Fail errCode = {errorCode}, errMessage = {errorMessage}");
		});
	}

	void Update()
	{

	}

	IEnumerator InitIE()
	{
		Debug.Log("startIE");
		// Checks once per frame; LoadScene.ShiLingUI clearing the flag ends this wait.
		while (ManagerControl.isFirstPlay) { yield return null; }
		Debug.Log("EndSDK");
		InitSDK();
	}

}
