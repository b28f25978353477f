// Stands in for UnityEngine.Application and Debug: a desktop player whose folders are those of the run, and logging to the console.
using System;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16
	}

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	public enum UserAuthorization { WebCam = 1, Microphone = 2 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public delegate void LowMemoryCallback();
		public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

		public static event LogCallback logMessageReceived;
		internal static bool s_quit;
		internal static int s_mainThread;
		[ThreadStatic] static bool s_inLogHandler;

		/// <summary>
		/// This is fixed here, while Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static bool isEditor => false;
		public static bool isPlaying => true;
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

		// The player's own folder holds the shipped data (the build copies src/Assets/StreamingAssets there).
		public static string dataPath => AppContext.BaseDirectory;
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		/// <summary>
		/// Unity places this in a per-user folder named after company and product. Here it lives
		/// under the run folder, which is created on each read.
		/// </summary>
		public static string persistentDataPath => RunFolder("persistent");
		public static string temporaryCachePath => RunFolder("cache");

		// Folders under "run/" of the current directory, or under the folder that GAME_RUN_DIR names.
		static string RunFolder(string sub)
		{
			string root = Environment.GetEnvironmentVariable("GAME_RUN_DIR");
			if (string.IsNullOrEmpty(root)) root = Path.Combine(Directory.GetCurrentDirectory(), "run");
			string path = Path.GetFullPath(Path.Combine(root, sub));
			Directory.CreateDirectory(path);
			return path;
		}

		// A desktop player has no permission prompts.
		public static bool HasUserAuthorization(UserAuthorization mode) => true;

		/// <summary>
		/// This only sets s_quit, whereas Unity's Quit shuts down the player.
		/// </summary>
		public static void Quit() => s_quit = true;

		// Raised on the frame loop's thread only, as the engine does; logs from other threads reach the console alone.
		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			if (s_inLogHandler || (s_mainThread != 0 && s_mainThread != Environment.CurrentManagedThreadId)) return;
			s_inLogHandler = true;
			try { logMessageReceived?.Invoke(condition, stackTrace, type); }
			catch (Exception e) { Console.WriteLine("[Exception] " + e); }
			finally { s_inLogHandler = false; }
		}
	}

	public interface ILogger
	{
		bool logEnabled { get; set; }
	}

	public class Logger : ILogger
	{
		public bool logEnabled { get; set; } = true;
	}

	public static class Debug
	{
		public static ILogger logger { get; } = new Logger();

		public static void Log(object message) => Write(LogType.Log, message, null);
		public static void Log(object message, Object context) => Write(LogType.Log, message, null);
		public static void LogWarning(object message) => Write(LogType.Warning, message, null);
		public static void LogWarning(object message, Object context) => Write(LogType.Warning, message, null);
		public static void LogError(object message) => Write(LogType.Error, message, null);
		public static void LogError(object message, Object context) => Write(LogType.Error, message, null);
		public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args), null);
		public static void LogException(Exception exception) => LogException(exception, null);
		public static void LogException(Exception exception, Object context) =>
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");

		static void Write(LogType type, object message, string stackTrace)
		{
			if (!logger.logEnabled) return;
			string text = message is null ? "Null" : message.ToString();
			if (stackTrace is null) stackTrace = type == LogType.Error ? new StackTrace(2, true).ToString() : "";
			Console.WriteLine("[" + type + "] " + text + (type == LogType.Exception ? Environment.NewLine + stackTrace : ""));
			Application.RaiseLog(text, stackTrace, type);
		}
	}
}
