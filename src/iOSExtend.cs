/*
 * iOS hooks kept as placeholders: every method is empty or returns a fixed value.
 */
using UnityEngine;

public class IOSExtend
{
	public static void applySpeakAuth()
	{
	}

	public static bool IOSHasUserAuthorization()
	{
		return false;
	}

	public static void LoadGoogleAds()
	{

	}

	public static string GetIosIDFA()
	{
		return "Default";
	}
}
