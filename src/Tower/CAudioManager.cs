/*
 * Plays background music, 3D ambient loops, one-shot effects and ready clips, each under an int id
 * kept in m_sndPlayingMap until Stop. Named clips are requested through _AskRes with a callback,
 * so the id is returned without waiting, and the callback first checks that the id was not stopped
 * meanwhile. Non-looping sounds get a timer that calls Stop 0.1 s after the clip ends. Stop runs
 * the caller's callback, returns the resource and pools the AudioSource. A "louder" sound lowers
 * the others through _SetVolume and restores them from its callback, while m_tmpVolume holds the
 * forced volume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Debugger;
using UnityEngine;

namespace Tower
{
	public class CAudioManager : CResourceAsker
	{
		/// <summary>
		/// Created on first use by GetInstance through CClassCacheManager.
		/// </summary>
		private static CAudioManager m_instance = null;

		/// <summary>
		/// Last id handed out by _NewId.
		/// </summary>
		private int m_idxNow;

		/// <summary>
		/// Volume forced by _SetVolume; -1 means none is forced, so each sound takes its settings
		/// volume.
		/// </summary>
		private float m_tmpVolume = -1f;

		/// <summary>
		/// Live entries by id, paused ones included; only Stop removes them.
		/// </summary>
		private Dictionary<int, AudioData> m_sndPlayingMap = new Dictionary<int, AudioData>();

		/// <summary>
		/// Stopped AudioSources kept for reuse by _GetSource.
		/// </summary>
		private Stack<AudioSource> m_sourceCache = new Stack<AudioSource>();

		private int m_maxCacheNum = 10;

		/// <summary>
		/// Id of the current background music, or -1 when there is none.
		/// </summary>
		private int m_nowBGMId = -1;

		/// <summary>
		/// Scale for ambient volumes, e.g. a volume of 0.8 plays at 0.136.
		/// </summary>
		private float offset = 0.17f;
		
		public static CAudioManager GetInstance()
		{
			if (CAudioManager.m_instance == null)
			{
				CAudioManager.m_instance = CClassCacheManager.New<CAudioManager>(null);
			}
			return CAudioManager.m_instance;
		}

		/// <summary>
		/// Stops the previous background music first, so only one runs through this method at a
		/// time; returns -1 when music is switched off.
		/// </summary>
		public int PlayBGM(string name, Vector3? pos = null)
		{
			if (this.m_nowBGMId != -1)
			{
				this.Stop(this.m_nowBGMId);
				this.m_nowBGMId = -1;
			}
			this.m_nowBGMId = this.PlayMusic(name, pos, SndTypeMusic.SndTypeMusic);
			return this.m_nowBGMId;
		}

		public void StopBGM()
		{
			if (this.m_nowBGMId != -1)
			{
				this.Stop(this.m_nowBGMId);
				this.m_nowBGMId = -1;
			}
		}

		/// <summary>
		/// Returns the id before the clip is in place, or -1 with music off. The clip loops until
		/// Stop, so no timer is set.
		/// </summary>
		public int PlayMusic(string name, Vector3? pos = null, SndTypeMusic type = SndTypeMusic.SndTypeMusic)
		{
			if (!CGameSetting.GetInstance().SndMusicOn.GetValue<bool>())
			{
				return -1;
			}
			int id = this._NewId();
			AudioSource source = this._GetSource(pos);
			source.gameObject.SetActive(true);
			AudioData audioData = CClassCacheManager.New<AudioData>(null);
			audioData.id = id;
			audioData.m_source = source;
			audioData.m_sndType = type;
			this.m_sndPlayingMap.Add(id, audioData);
			this._AskRes(name, delegate(string res)
			{
				// Stop may have run before the resource arrived; then the clip is not played.
				if (!this.m_sndPlayingMap.ContainsKey(id))
				{
					return;
				}
				AudioClip audioClip = this._GetObj(res, null, null) as AudioClip;
				if (audioClip != null)
				{
					AudioData audioData2 = this.m_sndPlayingMap[id];
					audioData2.m_source.clip = audioClip;
					audioData2.m_source.loop = true;
					audioData2.m_playing = true;
					// Music uses the music setting and other types use the effect setting, unless
					// a volume is forced.
					if (this.m_tmpVolume < 0f)
					{
						if (type == SndTypeMusic.SndTypeMusic)
						{
							audioData2.m_source.volume = CGameSetting.GetInstance().SndMusicVolume.GetValue<float>();
						}
						else
						{
							audioData2.m_source.volume = CGameSetting.GetInstance().SndEffectVolume.GetValue<float>();
						}
					}
					else
					{
						audioData2.m_source.volume = this.m_tmpVolume;
					}
					audioData2.m_source.Play();
					Debuger.Log("播放音乐", res);
				}
			}, null, null);
			return id;
		}

		/// <summary>
		/// Returns the entry itself rather than an id, or null with music off; its id field is what
		/// Stop takes. The sound is fully 3D and fades out up to distance with the custom rolloff.
		/// </summary>
		public AudioData PlayEnvironmentMusic(string name, float distance, Vector3 pos, float volume = -1)
		{
			if (!CGameSetting.GetInstance().SndMusicOn.GetValue<bool>())
			{
				return null;
			}
			int id = this._NewId();
			AudioSource source = this._GetSource(pos);
			source.gameObject.SetActive(true);
			AudioData audioData = CClassCacheManager.New<AudioData>(null);
			audioData.id = id;
			audioData.m_source = source;
			audioData.m_sndType = SndTypeMusic.SndTypeEnvironment;
			this.m_sndPlayingMap.Add(id, audioData);
			this._AskRes(name, delegate(string res)
			{
				if (!this.m_sndPlayingMap.ContainsKey(id))
				{
					return;
				}
				AudioClip audioClip = this._GetObj(res, null, null) as AudioClip;
				if (audioClip != null)
				{
					AudioData audioData2 = this.m_sndPlayingMap[id];
					audioData2.m_source.clip = audioClip;
					audioData2.m_source.loop = true;
					audioData2.m_playing = true;
					audioData2.m_source.spatialBlend = 1f;
					audioData2.m_source.rolloffMode = AudioRolloffMode.Custom;
					audioData2.m_source.maxDistance = distance;
					// With no volume given, the music setting or forced volume is read when the
					// clip arrives, not at call time.
					if (volume < 0f)
					{
						volume = (this.m_tmpVolume < 0f) ? CGameSetting.GetInstance().SndMusicVolume.GetValue<float>() : this.m_tmpVolume;
					}
					audioData2.m_source.volume = volume * offset;
					audioData2.m_source.Play();
				}
			}, null, null);
			return audioData;
		}
		
		/// <summary>
		/// The music switch gates effects too. The clip plays once, and the timer set after loading
		/// stops the entry, which runs callback.
		/// </summary>
		public int PlayEffect(string name, Action callback = null, bool louder = false, Vector3? pos = null)
		{
			if (!CGameSetting.GetInstance().SndMusicOn.GetValue<bool>())
			{
				return -1;
			}
			int id = this._NewId();
			AudioSource source = this._GetSource(pos);
			source.gameObject.SetActive(true);
			AudioData ad = CClassCacheManager.New<AudioData>(null);
			ad.id = id;
			ad.m_source = source;
			ad.m_sndType = SndTypeMusic.SndTypeEffect;
			this.m_sndPlayingMap.Add(id, ad);
			this._AskRes(name, delegate(string res)
			{
				if (!this.m_sndPlayingMap.ContainsKey(id))
				{
					return;
				}
				AudioClip audioClip = this._GetObj(res, null, null) as AudioClip;
				if (audioClip != null)
				{
					AudioData audioData = this.m_sndPlayingMap[id];
					audioData.m_source.clip = audioClip;
					audioData.m_source.loop = false;
					audioData.m_playing = true;
					if (this.m_tmpVolume < 0f)
					{
						audioData.m_source.volume = CGameSetting.GetInstance().SndEffectVolume.GetValue<float>();
					}
					else
					{
						audioData.m_source.volume = this.m_tmpVolume;
					}
					// If another louder sound already forced a volume, this one plays at that
					// volume without ducking again.
					if (louder)
					{
						if (this.m_tmpVolume > -1f)
						{
							Debuger.Log("当前有louder声音在播放", name);
						}
						else
						{
							// _SetVolume(0.3) also sets this new effect entry to 0.3, so the next
							// lines restore it to the effect setting. The restore is chained onto
							// callback so that Stop undoes the duck.
							this._SetVolume(0.3f);
							callback = (Action)Delegate.Combine(callback, new Action(this._LouderClipEnd));
							audioData.m_source.volume = CGameSetting.GetInstance().SndEffectVolume.GetValue<float>();
						}
					}
					audioData.m_source.Play();
					// The callback passed in is stored only here, so a Stop before the clip
					// arrives runs none of it.
					audioData.callback = callback;
					// The clip stops itself 0.1 s after its length, which runs the callback and
					// returns the source. Pause removes the timer and Play sets a new one.
					ad.m_timerId = CTimerManager.GetInstance().AddDelay(audioClip.length + 0.1f, this, delegate(IParam ip)
					{
						if (this.m_sndPlayingMap.ContainsKey(id) && ad.m_playing)
						{
							this.Stop(id);
						}
					}, null);
				}
			}, null, null);
			return id;
		}

		private void _LouderClipEnd()
		{
			this._SetVolume(-1f);
		}

		/// <summary>
		/// Plays an already loaded clip at once and is not gated by the music switch. A null clip
		/// runs callback immediately and returns a new id that is not in the map, so Stop and
		/// IsPlaying ignore it.
		/// </summary>
		public int PlayClip(AudioClip clip, Action callback = null, bool louder = true, float volume = -1f)
		{
			if (clip == null)
			{
				if (callback != null)
				{
					callback();
				}
				return this._NewId();
			}
			int id = this._NewId();
			AudioSource source = this._GetSource(null);
			source.gameObject.SetActive(true);
			AudioData ad = CClassCacheManager.New<AudioData>(null);
			ad.id = id;
			ad.m_source = source;
			ad.m_sndType = SndTypeMusic.SndTypeOther;
			this.m_sndPlayingMap.Add(id, ad);
			ad.callback = callback;
			source.clip = clip;
			source.loop = false;
			// Here louder sets music, ambient and effects to 0; _SetVolume leaves type Other
			// alone, so the clip keeps its own volume.
			if (louder)
			{
				if (this.m_tmpVolume > -1f)
				{
					Debuger.Log("当前有louder声音在播放", clip.name);
				}
				else
				{
					this._SetVolume(0f);
					ad.callback = (Action)Delegate.Combine(ad.callback, new Action(this._LouderClipEnd));
				}
			}
			// Without a volume, the clip uses the music setting, not the effect one.
			if (volume < 0f)
			{
				source.volume = CGameSetting.GetInstance().SndMusicVolume.GetValue<float>();
			}
			else
			{
				source.volume = volume;
			}
			source.Play();
			ad.m_playing = true;
			ad.m_timerId = CTimerManager.GetInstance().AddDelay(clip.length + 0.1f, this, delegate(IParam ip)
			{
				if (this.m_sndPlayingMap.ContainsKey(id) && ad.m_playing)
				{
					this.Stop(id);
				}
			}, null);
			return id;
		}

		/// <summary>
		/// Resumes a paused entry. For an effect or a clip, the auto-stop timer is set for the time
		/// that remains; for example, a 3 s clip paused at 1 s stops after 2.1 s.
		/// </summary>
		public void Play(int id)
		{
			if (!this.m_sndPlayingMap.ContainsKey(id))
			{
				return;
			}
			AudioData audioData = this.m_sndPlayingMap[id];
			if (audioData.m_playing)
			{
				return;
			}
			// Volume is set again from the settings or the forced volume; ambient and Other keep
			// theirs.
			if (audioData.m_sndType == SndTypeMusic.SndTypeEffect)
			{
				if (this.m_tmpVolume < 0f)
				{
					audioData.m_source.volume = CGameSetting.GetInstance().SndEffectVolume.GetValue<float>();
				}
				else
				{
					audioData.m_source.volume = this.m_tmpVolume;
				}
			}
			else if (audioData.m_sndType == SndTypeMusic.SndTypeMusic)
			{
				if (this.m_tmpVolume < 0f)
				{
					audioData.m_source.volume = CGameSetting.GetInstance().SndMusicVolume.GetValue<float>();
				}
				else
				{
					audioData.m_source.volume = this.m_tmpVolume;
				}
			}
			else if (audioData.m_sndType == SndTypeMusic.SndTypeOther)
			{
			}
			// Only non-looping types get a new timer; music and ambient loop until Stop.
			if (audioData.m_sndType == SndTypeMusic.SndTypeEffect || audioData.m_sndType == SndTypeMusic.SndTypeOther)
			{
				audioData.m_timerId = CTimerManager.GetInstance().AddDelay(audioData.m_source.clip.length - audioData.m_source.time + 0.1f, this, delegate(IParam ip)
				{
					if (this.m_sndPlayingMap.ContainsKey(id) && audioData.m_playing)
					{
						this.Stop(id);
					}
				}, null);
			}
			audioData.m_playing = true;
			audioData.m_source.Play();
		}

		/// <summary>
		/// False for paused, stopped or unknown ids.
		/// </summary>
		public bool IsPlaying(int id)
		{
			return this.m_sndPlayingMap.ContainsKey(id) && this.m_sndPlayingMap[id].m_playing;
		}

		/// <summary>
		/// Passing -1 restores the volumes from the settings, and any other value forces music,
		/// ambient (scaled by offset) and effect volumes. Type Other is never changed.
		/// </summary>
		public void _SetVolume(float volume = -1f)
		{
			float num = volume;
			float num2 = volume;
			// Stored so that sounds started later follow the forced volume too; e.g. 0.3 sets
			// music and effects to 0.3 and ambient to 0.051.
			this.m_tmpVolume = volume;
			// Only exactly -1 means restore.
			if (volume == -1f)
			{
				num = CGameSetting.GetInstance().SndMusicVolume.GetValue<float>();
				num2 = CGameSetting.GetInstance().SndEffectVolume.GetValue<float>();
			}
			foreach (KeyValuePair<int, AudioData> keyValuePair in this.m_sndPlayingMap)
			{
				if (keyValuePair.Value.m_sndType == SndTypeMusic.SndTypeMusic || keyValuePair.Value.m_sndType == SndTypeMusic.SndTypeEnvironment)
				{
					keyValuePair.Value.m_source.volume = (keyValuePair.Value.m_sndType == SndTypeMusic.SndTypeEnvironment) ? num * offset : num;
				}
				else if (keyValuePair.Value.m_sndType == SndTypeMusic.SndTypeEffect)
				{
					keyValuePair.Value.m_source.volume = num2;
				}
			}
		}

		/// <summary>
		/// Changes only the entries of that type that exist now; nothing is stored, so later sounds
		/// follow the usual rules.
		/// </summary>
		public void SetVolume(SndTypeMusic sndType, float volume)
		{
			foreach (KeyValuePair<int, AudioData> keyValuePair in this.m_sndPlayingMap)
			{
				if (keyValuePair.Value.m_sndType == sndType)
				{
					keyValuePair.Value.m_source.volume = volume;
				}
			}
		}

		/// <summary>
		/// An unknown id does nothing, so stopping twice has no effect. The entry is removed before
		/// its callback runs, so a callback that asks about this id finds it gone.
		/// </summary>
		public void Stop(int id)
		{
			if (!this.m_sndPlayingMap.ContainsKey(id))
			{
				return;
			}
			AudioData audioData = this.m_sndPlayingMap[id];
			this.m_sndPlayingMap.Remove(id);
			if (audioData.m_source != null)
			{
				if (audioData.m_source.isPlaying)
				{
					audioData.m_source.Stop();
				}
				audioData.m_source.gameObject.SetActive(false);
				// The callback runs after the source has stopped but before its clip is cleared.
				if (audioData.callback != null)
				{
					audioData.callback();
				}
				AudioClip clip = audioData.m_source.clip;
				if (clip != null)
				{
					this._ReturnRes(clip.name, null);
				}
				audioData.callback = null;
				audioData.m_playing = false;
				audioData.m_source.clip = null;
				this.m_sourceCache.Push(audioData.m_source);
				// The entry goes to CClassCacheManager.Delete, so a caller still holding the entry
				// from PlayEnvironmentMusic is left with a deleted one.
				CClassCacheManager.Delete(audioData);
			}
			// Keeps at most m_maxCacheNum pooled sources by destroying the most recently pushed
			// one.
			if (this.m_sourceCache.Count > this.m_maxCacheNum)
			{
				AudioSource audioSource = this.m_sourceCache.Pop();
				UnityEngine.Object.DestroyImmediate(audioSource.gameObject);
			}
		}

		public void StopAll()
		{
			// Keys are copied because Stop removes entries while the loop runs.
			List<int> list = new List<int>(this.m_sndPlayingMap.Keys);
			for (int i = 0; i < list.Count; i++)
			{
				this.Stop(list[i]);
			}
		}

		public void StopAllType(SndTypeMusic type)
		{
			List<int> list = new List<int>(this.m_sndPlayingMap.Keys);
			for (int i = 0; i < list.Count; i++)
			{
				if (this.m_sndPlayingMap[list[i]].m_sndType == type)
				{
					this.Stop(list[i]);
				}
			}
		}

		/// <summary>
		/// Unknown ids are ignored. The entry stays in the map with its playback time, so Play
		/// resumes from the same point.
		/// </summary>
		public void Pause(int id)
		{
			if (this.m_sndPlayingMap.ContainsKey(id))
			{
				// The pending auto-stop timer goes; Play sets one for the time that remains.
				CTimerManager.GetInstance().RemoveId(this.m_sndPlayingMap[id].m_timerId, false);
				this.m_sndPlayingMap[id].m_playing = false;
				this.m_sndPlayingMap[id].m_source.Pause();
			}
		}

		/// <summary>
		/// Reuses a pooled source or creates a new "snd_obj" object. Without pos, a reused source
		/// keeps its previous position.
		/// </summary>
		private AudioSource _GetSource(Vector3? pos = null)
		{
			AudioSource audioSource = null;
			if (this.m_sourceCache.Count > 0)
			{
				audioSource = this.m_sourceCache.Pop();
			}
			else
			{
				audioSource = new GameObject("snd_obj").AddComponent<AudioSource>();
			}
			audioSource.playOnAwake = false;
			// A pooled source may come from ambient sound, which made it 3D.
			audioSource.spatialBlend = 0f;
			if (pos != null)
			{
				audioSource.transform.position = pos.Value;
			}
			return audioSource;
		}

		/// <summary>
		/// Skips ids still in use and -1, which the play methods return to mean nothing was played.
		/// </summary>
		private int _NewId()
		{
			while (true)
			{
				this.m_idxNow++;
				if (!this.m_sndPlayingMap.ContainsKey(this.m_idxNow) && this.m_idxNow != -1)
				{
					break;
				}
			}
			return this.m_idxNow;
		}
	}
}
