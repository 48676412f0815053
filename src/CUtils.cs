/*
 * Static helpers for daily sign-in and build info: the last sign-in day and streak count are ints
 * kept through CPlayerPrefs, version strings go straight to PlayerPrefs, and SetText sets an
 * object's Text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class CUtils
{
	/// <summary>
	/// Fractional days since the Unix epoch on the local clock; cast to int, as the tests do, it
	/// turns over at local midnight.
	/// </summary>
	public static double GetCurrentTimeInDays()
	{
		return (DateTime.Now - new DateTime(1970, 1, 1)).TotalDays;
	}

	public static int GetLastSigninDay()
	{
		return CPlayerPrefs.GetInt("last_signin_day", 0);
	}

	public static void SetLastSigninDay(int day)
	{
		CPlayerPrefs.SetInt("last_signin_day", day);
	}

	public static int GetSigninNumDay()
	{
		return CPlayerPrefs.GetInt("signin_num_day", 0);
	}

	public static void SetSigninNumDay(int num)
	{
		CPlayerPrefs.SetInt("signin_num_day", num);
	}

	public static void SetAndroidVersion(string version)
	{
		PlayerPrefs.SetString("android_version", version);
	}

	public static void SetIOSVersion(string version)
	{
		PlayerPrefs.SetString("ios_version", version);
	}

	public static void SetWindowsPhoneVersion(string version)
	{
		PlayerPrefs.SetString("wp_version", version);
	}

	public static void SetText(this GameObject obj, string value)
	{
		obj.GetComponent<Text>().text = value;
	}
}
