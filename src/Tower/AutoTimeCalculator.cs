/*
 * Measures real elapsed time from the last Begin call to End and logs it with an optional label.
 */
using UnityEngine;

namespace Tower
{
	public class AutoTimeCalculator
	{
		/// <summary>
		/// Shared by all callers, so a second Begin before End restarts the measurement.
		/// </summary>
		private static float m_beginTime = 0;
		
		public AutoTimeCalculator()
		{
		}
		
		public static void Begin()
		{
			m_beginTime = Time.realtimeSinceStartup;
		}
		
		public static void End(string key = null)
		{
			Debuger.Log(
				(key == null ? string.Empty : key) + "消耗时间：\u3000" + (Time.realtimeSinceStartup - m_beginTime) 
				);
		}
	}
}
