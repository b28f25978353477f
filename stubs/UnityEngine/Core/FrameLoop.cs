// Stands in for the engine's player loop (FrameLoop, our own name) and UnityEngine.Time, which it feeds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine
{
	public static class Time
	{
		internal static float s_delta, s_unscaledDelta, s_time, s_unscaledTime, s_fixedTime;
		internal static bool s_inFixed;
		internal static int s_frameCount;
		internal static readonly Stopwatch s_clock = Stopwatch.StartNew();

		public static float deltaTime => s_inFixed ? fixedDeltaTime : s_delta;
		public static float unscaledDeltaTime => s_unscaledDelta;
		public static float time => s_inFixed ? s_fixedTime : s_time;
		public static float unscaledTime => s_unscaledTime;
		/// <summary>
		/// This clock starts when Time's statics are initialised and restarts on FrameLoop.Reset;
		/// Unity counts from the start of the application.
		/// </summary>
		public static float realtimeSinceStartup => (float)s_clock.Elapsed.TotalSeconds;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount => s_frameCount;
	}

	public static class FrameLoop
	{
		/// <summary>
		/// This limit is fixed in this stub; Unity lets it be set through Time.maximumDeltaTime.
		/// </summary>
		const float MaximumDeltaTime = 1f / 3f;

		sealed class PendingInvoke { public MonoBehaviour owner; public string method; public float due; }
		enum Phase { Fixed, Update, EndOfFrame }

		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<PendingInvoke> s_invokes = new List<PendingInvoke>();
		static readonly List<KeyValuePair<Object, float>> s_destroy = new List<KeyValuePair<Object, float>>();
		static bool s_inStep;

		// One frame: Start, FixedUpdate steps, Update, coroutines, Invoke, LateUpdate, end-of-frame coroutines, deferred Destroy.
		public static void Step(float deltaTime)
		{
			Application.s_mainThread = Environment.CurrentManagedThreadId;
			Time.s_unscaledDelta = deltaTime;
			Time.s_unscaledTime += deltaTime;
			Time.s_delta = Math.Min(deltaTime, MaximumDeltaTime) * Time.timeScale;
			Time.s_time += Time.s_delta;
			s_inStep = true;
			Input.ReadDevices();

			s_behaviours.RemoveAll(b => b.m_destroyed);
			MonoBehaviour[] list = s_behaviours.ToArray();
			foreach (MonoBehaviour b in list)
			{
				if (b.m_started || !Runs(b)) continue;
				b.m_started = true;
				if (Messages.Call(b, "Start") is IEnumerator routine && Runs(b)) b.StartCoroutine(routine);
			}

			float fixedStep = Time.fixedDeltaTime;
			while (fixedStep > 0f && Time.s_fixedTime + fixedStep <= Time.s_time)
			{
				Time.s_fixedTime += fixedStep;
				Time.s_inFixed = true;
				Send(list, "FixedUpdate");
				Resume(Phase.Fixed);
				Time.s_inFixed = false;
			}

			Send(list, "Update");
			Resume(Phase.Update);
			RunInvokes();
			Send(list, "LateUpdate");
			Resume(Phase.EndOfFrame);
			RunDestroys();
			Time.s_frameCount++;
			s_inStep = false;
		}

		// Steps frames at the given rate, in real time, until Application.Quit; then OnApplicationQuit and teardown.
		public static void Run(float frameSeconds = 1f / 30)
		{
			var clock = Stopwatch.StartNew();
			double last = 0;
			float dt = frameSeconds;
			while (!Application.s_quit)
			{
				Step(dt);
				double wait = last + frameSeconds - clock.Elapsed.TotalSeconds;
				if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
				double now = clock.Elapsed.TotalSeconds;
				dt = (float)(now - last);
				last = now;
			}
			SendToAll("OnApplicationQuit");
			DestroyAll();
		}

		// For tests: destroys every live object at once, clears the quit flag and sets Time back to zero.
		public static void Reset()
		{
			DestroyAll();
			Application.s_quit = false;
			Time.s_delta = Time.s_unscaledDelta = Time.s_time = Time.s_unscaledTime = Time.s_fixedTime = 0f;
			Time.s_frameCount = 0;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			Time.s_clock.Restart();
		}

		static void DestroyAll()
		{
			foreach (GameObject go in GameObject.Snapshot())
				if (!go.m_destroyed && go.transform.parent is null) go.DestroyNow();
			s_behaviours.Clear();
			foreach (Coroutine c in s_coroutines) Stop(c);
			s_coroutines.Clear();
			s_invokes.Clear();
			s_destroy.Clear();
		}

		static bool Runs(MonoBehaviour b) => !b.m_destroyed && b.enabled && b.m_go.activeInHierarchy;

		static void Send(MonoBehaviour[] list, string message)
		{
			foreach (MonoBehaviour b in list)
				if (b.m_started && Runs(b)) Messages.Call(b, message);
		}

		// A message the system sends every live behaviour, as OnApplicationPause and OnApplicationQuit.
		internal static void SendToAll(string message, params object[] args)
		{
			foreach (MonoBehaviour b in s_behaviours.ToArray())
				if (!b.m_destroyed && b.m_awoken) Messages.Call(b, message, args);
		}

		internal static void Register(MonoBehaviour b) => s_behaviours.Add(b);

		// ---- deferred destroy ----
		internal static void DestroyLater(Object obj, float delay) =>
			s_destroy.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));

		static void RunDestroys()
		{
			while (true)
			{
				var due = s_destroy.FindAll(p => p.Value <= Time.s_time);
				if (due.Count == 0) return;
				s_destroy.RemoveAll(p => p.Value <= Time.s_time);
				foreach (var p in due)
					if (Object.Alive(p.Key)) p.Key.DestroyNow();
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine(owner, routine);
			Advance(c);
			if (!c.m_done) s_coroutines.Add(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine c in s_coroutines)
				if (ReferenceEquals(c.m_owner, owner) && (routine is null || ReferenceEquals(c.m_routine, routine))) Stop(c);
		}

		// A stopped routine is disposed, so its finally blocks run.
		internal static void Stop(Coroutine c)
		{
			if (!c.m_done) (c.m_routine as IDisposable)?.Dispose();
			c.m_done = true;
		}

		// Runs the routine to its next yield and notes what it waits for; a nested routine starts at once.
		static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.m_routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e, c.m_owner); more = false; }
			if (!more || c.m_done) { c.m_done = true; return; }
			object y = c.m_routine.Current;
			if (y is IEnumerator nested) y = StartCoroutine(c.m_owner, nested);
			else if (y is WaitForSeconds w) c.m_waitUntil = Time.time + w.m_Seconds;
			c.m_wait = y;
			// A routine that yields outside a frame (while the host sets up) resumes in the first frame.
			c.m_waitFrame = s_inStep ? Time.s_frameCount : Time.s_frameCount - 1;
		}

		static bool Ready(Coroutine c, Phase phase)
		{
			object y = c.m_wait;
			if (y is WaitForFixedUpdate) return phase == Phase.Fixed;
			if (y is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
			if (phase != Phase.Update || Time.s_frameCount <= c.m_waitFrame) return false;
			if (y is WaitForSeconds) return Time.time >= c.m_waitUntil;
			if (y is YieldInstruction yi) return !yi.KeepWaiting;
			return true;
		}

		static void Resume(Phase phase)
		{
			foreach (Coroutine c in s_coroutines.ToArray())
				if (!c.m_done && Ready(c, phase)) Advance(c);
			s_coroutines.RemoveAll(c => c.m_done);
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour owner, string method, float delay) =>
			s_invokes.Add(new PendingInvoke { owner = owner, method = method, due = Time.time + delay });

		internal static void CancelInvoke(MonoBehaviour owner, string method) =>
			s_invokes.RemoveAll(p => ReferenceEquals(p.owner, owner) && (method is null || p.method == method));

		static void RunInvokes()
		{
			foreach (PendingInvoke p in s_invokes.ToArray())
			{
				if (p.due > Time.time || !s_invokes.Remove(p) || p.owner.m_destroyed) continue;
				var m = Messages.Find(p.owner.GetType(), p.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
				else Messages.Invoke(p.owner, m, Array.Empty<object>());
			}
		}
	}
}
