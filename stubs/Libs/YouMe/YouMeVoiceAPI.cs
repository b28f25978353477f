// Stands in for the YouMe real-time voice SDK: it keeps the settings it is given and reaches no service.
using System.Collections.Generic;

namespace YouMe
{
	// Values as the SDK reports them in its callback text ("event,error,room,member").
	public enum YouMeEvent
	{
		YOUME_EVENT_INIT_OK = 0,
		YOUME_EVENT_INIT_FAILED = 1,
		YOUME_EVENT_JOIN_OK = 2,
		YOUME_EVENT_JOIN_FAILED = 3,
		YOUME_EVENT_LEAVED_ONE = 4,
		YOUME_EVENT_LEAVED_ALL = 5,
		YOUME_EVENT_SPEAK_SUCCESS = 8,
		YOUME_EVENT_SPEAK_FAILED = 9,
		YOUME_EVENT_OTHERS_VOICE_ON = 20,
		YOUME_EVENT_OTHERS_VOICE_OFF = 21,
	}

	public enum YouMeErrorCode { YOUME_SUCCESS = 0 }

	// Never initialised and in no channel, so it sends no callbacks.
	public class YouMeVoiceAPI
	{
		static YouMeVoiceAPI s_instance;

		readonly Dictionary<string, bool> m_listenOther = new Dictionary<string, bool>();
		string m_callbackObject;
		string m_speakChannel;
		uint m_volume = 100;
		bool m_speakerMute, m_microphoneMute, m_paused, m_releaseMicWhenMute;
		int m_lastRequestId;

		public static YouMeVoiceAPI GetInstance() => s_instance ?? (s_instance = new YouMeVoiceAPI());

		public void SetCallback(string gameObjectName) => m_callbackObject = gameObjectName;

		public void UnInit()
		{
			m_speakChannel = null;
			m_paused = false;
			m_listenOther.Clear();
		}

		public void LeaveChannelAll() => m_speakChannel = null;

		public void LeaveChannelMultiMode(string strChannelID)
		{
			if (m_speakChannel == strChannelID) m_speakChannel = null;
		}

		public void SpeakToChannel(string strChannelID) => m_speakChannel = strChannelID;
		public void PauseChannel() => m_paused = true;
		public void ResumeChannel() => m_paused = false;

		public void SetVolume(uint uiVolume) => m_volume = uiVolume > 100 ? 100 : uiVolume;
		public int GetVolume() => (int)m_volume;
		public void SetSpeakerMute(bool mute) => m_speakerMute = mute;
		public bool GetSpeakerMute() => m_speakerMute;
		public void SetMicrophoneMute(bool mute) => m_microphoneMute = mute;
		public bool GetMicrophoneMute() => m_microphoneMute;
		public void SetReleaseMicWhenMute(bool enabled) => m_releaseMicWhenMute = enabled;
		public void SetListenOtherVoice(string userID, bool isOn) => m_listenOther[userID] = isOn;

		// Hands out a request id; no answer ever comes back.
		public void RequestRestApi(string strCommand, string strQueryBody, ref int requestID) => requestID = ++m_lastRequestId;
	}
}
