// Stands in for UnityEngine.Screen, SleepTimeout and QualitySettings: display size and quality level of a windowless player.
using System;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		public static void SetResolution(int width, int height, bool fullscreen) => SetResolution(width, height, fullscreen, 0);
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			// The size changes at once and the other arguments are ignored, whereas Unity switches
			// resolution only after the current frame.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class QualitySettings
	{
		static int level = 3;

		public static string[] names { get; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
		public static int vSyncCount { get; set; } = 1;

		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Mathf.Clamp(index, 0, names.Length - 1);
	}
}
