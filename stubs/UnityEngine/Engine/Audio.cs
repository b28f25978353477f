// Stands in for the engine's audio: AudioClip keeps its samples, AudioSource tracks play state by Time.time, the listener is silent and the microphone hears a steady tone.
using System;

namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic = 0, Custom = 2 }

	public class AudioClip : Object
	{
		float[] m_data = new float[0];
		int m_channels = 1, m_frequency;

		public delegate void PCMReaderCallback(float[] data);
		public delegate void PCMSetPositionCallback(int position);

		// Samples per channel.
		public int samples { get; private set; }
		public float length => m_frequency > 0 ? (float)samples / m_frequency : 0f;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			if (lengthSamples <= 0 || channels <= 0 || frequency <= 0) throw new ArgumentException("Length of created clip must be larger than 0");
			return new AudioClip { name = name, samples = lengthSamples, m_channels = channels, m_frequency = frequency, m_data = new float[lengthSamples * channels] };
		}

		// Interleaved samples from offsetSamples on; reading or writing past the end wraps to the start.
		public bool GetData(float[] data, int offsetSamples)
		{
			if (m_data.Length == 0) return false;
			for (int i = 0; i < data.Length; i++) data[i] = m_data[(offsetSamples * m_channels + i) % m_data.Length];
			return true;
		}

		public bool SetData(float[] data, int offsetSamples)
		{
			if (m_data.Length == 0) return false;
			for (int i = 0; i < data.Length; i++) m_data[(offsetSamples * m_channels + i) % m_data.Length] = data[i];
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		float m_volume = 1f;
		// Play state is not copied when the object is instantiated.
		[NonSerialized] float m_startTime, m_pausedAt;
		[NonSerialized] bool m_playing, m_paused;

		public AudioClip clip { get; set; }
		public float volume { get => m_volume; set => m_volume = Mathf.Clamp01(value); }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float spatialBlend { get; set; }
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }

		float Elapsed => Time.time - m_startTime;
		bool Running => m_playing && clip != null && (loop || Elapsed < clip.length);

		// Playing from Play until Stop, Pause, or the end of a clip that does not loop.
		public bool isPlaying => Running && !m_paused;

		public float time
		{
			get
			{
				if (m_paused) return m_pausedAt;
				if (!Running || clip.length <= 0f) return 0f;
				return loop ? Elapsed % clip.length : Elapsed;
			}
		}

		public void Play() { m_playing = true; m_paused = false; m_startTime = Time.time; }
		public void Stop() { m_playing = false; m_paused = false; }
		public void Pause()
		{
			if (!isPlaying) return;
			m_pausedAt = time;
			m_paused = true;
		}
	}

	public class AudioListener : Behaviour { }

	// One recording device that hears a steady 440 Hz tone at a quarter of full scale: a recording is a clip
	// of the whole length asked for, already filled with it.
	public static class Microphone
	{
		public static string[] devices => new[] { "Microphone" };
		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			AudioClip clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
			float[] samples = new float[clip.samples];
			for (int i = 0; i < samples.Length; i++) samples[i] = 0.25f * Mathf.Sin(2f * Mathf.PI * 440f * i / frequency);
			clip.SetData(samples, 0);
			return clip;
		}
		public static void End(string deviceName) { }
	}
}
