using System;
using UnityEngine;

namespace Tower
{
	/// <summary>
	/// A pooled record for one playback. Its id keys the manager's playing map.
	/// </summary>
	public class AudioData : IClassCache
	{
		public bool m_playing;

		public int id = 1;

		public SndTypeMusic m_sndType = SndTypeMusic.SndTypeMusic;

		public AudioSource m_source;

		public Action callback;

		/// <summary>
		/// The pending auto-stop timer of an effect or clip. Pause removes it.
		/// </summary>
		public ulong m_timerId;
	}
}
