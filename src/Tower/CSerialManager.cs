/*
 * Plays one USSequencer cutscene at a time, loaded by name through Resource either asynchronously
 * or at once, and tears it down when it ends or is stopped. m_nowSerial holds the current name,
 * callback and sequencer. Play replaces it with a fresh object, and delayed fade lambdas compare
 * against it to detect that they were superseded. Ending runs _OnSerialEnded, optionally after a
 * 0.8 s black-screen fade, and then _RemoveSerial, which restores the map camera, invokes the
 * callback, and returns and destroys the loaded object.
 */
using UnityEngine;
using WellFired;
using SimpleJSON;
using System;

namespace Tower
{
	public class CSerialManager
	{
		private static CSerialManager m_instance;
		private bool m_fadeOut;
		private bool m_fadeIn;

		private class Serial
		{
			public USSequencer serial;
			public Action callback;
			public string name;
		}

		private Serial m_nowSerial = new Serial ();

		public CSerialManager ()
		{

		}

		public static CSerialManager GetInstance ()
		{
			if (m_instance == null)
				m_instance = new CSerialManager ();
			return m_instance;
		}

		/// <summary>
		/// 播放3d剧情动画
		/// </summary>
		/// <param name="serialName">不带后缀的剧编文件名</param>
		/// <param name="callback">剧情结束后的回调</param>
		/// <param name="async">异步加载资源</param>
		public void Play (string serialName, Action callback, bool async = true, bool fadeIn = false, bool fadeOut = false)
		{
			

			// Normalised name, e.g. "Intro Scene" becomes "introscene"; _OnSerialLoaded matches
			// against this form.
			serialName = serialName.ToLower ();
			serialName = serialName.Replace (" ", string.Empty);

			// Stop clears m_fadeOut, so the previous sequence is removed and its callback runs
			// immediately, before the new state is stored.
			this.Stop ();

			this.m_fadeIn = fadeIn;
			this.m_fadeOut = fadeOut;

			// A new Serial instance, rather than a reset one, lets pending fade-in lambdas detect
			// by reference that they were replaced.
			m_nowSerial = new Serial ();
			m_nowSerial.name = serialName;
			m_nowSerial.callback = callback;

			if (async)
				Resource.Singleton.Request (serialName, _OnSerialLoaded);
			else {
				GameObject loadedSeq = Resource.Singleton.LoadObjSync (serialName, null) as GameObject;
				_Start (loadedSeq);
			}
		}

		/// <summary>
		/// 跳过现在播放的动画到time.time是绝对时间
		/// </summary>
		/// <param name="time">Time.</param>
		public void JumpToTime (float time)
		{
			var nowSerial = m_nowSerial.serial;
			if (nowSerial != null)
				nowSerial.SkipTimelineTo (time);
		}

		public float GetCurrentSerialDuration ()
		{
			var nowSerial = m_nowSerial.serial;
			if (nowSerial != null) {
				return nowSerial.Duration;
			}
			return -1f;
		}

		public bool IsPlaying (bool orResume = false)
		{
			var nowSerial = m_nowSerial.serial;
			if (nowSerial == null)
				return false;
			// orResume also counts a paused sequence whose GameObject is still active in the
			// hierarchy.
			return nowSerial.IsPlaying || (orResume && nowSerial.gameObject.activeInHierarchy);
		}

		public void Stop ()
		{
			var nowSerial = m_nowSerial.serial;
			if (nowSerial != null) {
				m_fadeOut = false;
				_OnSerialEnded (nowSerial);
			}
		}

		public void Pause ()
		{
			if (m_nowSerial.serial != null)
				m_nowSerial.serial.Pause ();
		}

		public void Resume ()
		{
			if (m_nowSerial.serial != null)
				m_nowSerial.serial.Play ();
		}

		private void _OnSerialLoaded (string serialName)
		{
			// Drops load completions for a name that a later Play has since replaced.
			if (m_nowSerial.name != serialName)
				return;
			var loadedSeq = Resource.Singleton.GetLoadedObj (serialName) as GameObject;
			_Start (loadedSeq);
		}

		private void _Start (GameObject obj)
		{
			USSequencer seq = null;
			if (obj != null)
				seq = obj.GetComponentInChildren<USSequencer> ();

			// When the sequencer is missing, the callback still runs so callers are not left
			// waiting, and the object is destroyed and returned.
			if (seq == null) {
				Debuger.Err ("播放的剧编为空 >> ", m_nowSerial.name);
				if (m_nowSerial.callback != null)
					m_nowSerial.callback ();
				UnityEngine.Object.Destroy (obj);
				Resource.Singleton.ReturnObj (m_nowSerial.name);
				return;
			}

			// During the 0.8 s fade, m_nowSerial.serial stays null, so IsPlaying returns false and
			// Stop does nothing until playback starts.
			if (m_fadeIn)
			{
				LuaBrigde.GetInstance().OpenWindowSync("Serial3D/SerialWndBlackScreen","wnd_heiping",Color.black,0.8f,0.1f,0.5f);
				var current = m_nowSerial;
 				CoroutineManager.Singleton.delayedCall(0.8f,()=>
				{
					// If Play ran again in the meantime, this stale object is returned and
					// destroyed and its own callback runs instead of playback.
					if (current != m_nowSerial)
					{
						var staleGo = seq.transform.root.gameObject;
						Resource.Singleton.ReturnObj(staleGo.name);
						UnityEngine.Object.Destroy (staleGo);
						if (current.callback != null)
							current.callback ();
						return;
					}
					Global.g_eventDispatcher.DispatchEvent(EEventID.HideMapCamera_Event, null);
					m_nowSerial.serial = seq;
					seq.PlaybackFinished = _OnSerialEnded;
					seq.Play ();
				});
			}
			else
			{
			
				Global.g_eventDispatcher.DispatchEvent (EEventID.HideMapCamera_Event, null);
				m_nowSerial.serial = seq;
				seq.PlaybackFinished = _OnSerialEnded;
				seq.Play ();
			}
		}

		private void _OnSerialEnded (USSequencer seq)
		{
			if (m_fadeOut) 
			{
				LuaBrigde.GetInstance().OpenWindowSync("Serial3D/SerialWndBlackScreen","wnd_heiping",Color.black,0.8f,0.1f,0.5f);
				CoroutineManager.Singleton.delayedCall(0.8f,()=>{
					// Skips removal if another sequence took over during the fade.
					if (m_nowSerial.serial == seq)
						_RemoveSerial(seq);
				});
			}
			else
			{
				_RemoveSerial(seq);
			}
			
			
		}

		private void _RemoveSerial(USSequencer seq)
		{
			if(seq != null)
			{
				// The fields are cleared before the callback runs, so a Play issued from inside
				// the callback keeps its new state.
				if (m_nowSerial.serial != null) {
					Global.g_eventDispatcher.DispatchEvent (EEventID.ShowMapCamera_Event, null);
					m_nowSerial.serial.Stop ();
					var callback = m_nowSerial.callback;
					m_nowSerial.serial = null;
					m_nowSerial.name = null;
					m_nowSerial.callback = null;
					if (callback != null)
						callback ();
					// The root name of the sequence is the resource key passed to ReturnObj and
					// GCByName.
					var findGo = seq.transform.root.gameObject;
					var seqName = findGo.name;
					Resource.Singleton.ReturnObj(seqName);
					UnityEngine.Object.Destroy (findGo);
					ResManager.Singleton.GCByName(seqName,false,true);
				} else {
					// No sequence is tracked as current, so only the fields are cleared and no
					// callback runs.
					m_nowSerial.name = null;
					m_nowSerial.callback = null;
					m_nowSerial.serial = null;
				}
			}
		}
	}
}
