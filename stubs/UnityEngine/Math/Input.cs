// Stands in for UnityEngine.Input, KeyCode, Touch and TouchPhase: a player with no mouse, touch or
// keys of its own. The console it runs from stands in for its devices: the host hands on each line
// typed there (Feed, from any thread) and the frame loop acts on it at the start of the next frame:
//   axis <name> <value>   holds a keyboard axis ("Horizontal", "Vertical") at the value
//   click <object path>   a pointer press, release and click on the centre of the active object at that
//                         path (as GameObject.Find); on an object of the scene (no RectTransform), the mouse
//                         is pressed where the main camera shows it and let go on the next frame; a path
//                         ending in #n names the n-th active object of that name in its parent's order
//                         (list cells copied from one template share a name)
//   press <object path>   the pointer is put down as click puts it and kept down (the scene's mouse stays held)
//   release               the held pointer is let go on the object that took the press, with the click as click
//                         gives one
//   drag <object path> <dx> <dy>  the pointer presses the UI object's centre, moves dx, dy and lets go: the
//                         nearest object above it that takes drags begins, follows and ends the drag
//   type <object path> <text>  the keyboard types the text into the input field at that path
//   pause | resume        the system suspends or resumes the player (OnApplicationPause)
//   quit                  closes the player
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition => s_mouse;
		public static int touchCount => 0;

		public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
		public static bool GetMouseButton(int button) => button == 0 && Time.frameCount >= s_pressFrame && Time.frameCount < s_releaseFrame;
		public static bool GetMouseButtonDown(int button) => button == 0 && Time.frameCount == s_pressFrame;
		public static bool GetMouseButtonUp(int button) => button == 0 && Time.frameCount == s_releaseFrame;
		public static bool GetKeyDown(KeyCode key) => false;
		public static float GetAxis(string axisName) => s_axes.TryGetValue(axisName, out float value) ? value : 0f;

		static readonly ConcurrentQueue<string> s_lines = new ConcurrentQueue<string>();
		static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
		static Vector3 s_mouse;
		static int s_pressFrame = -2, s_releaseFrame = -1;
		// The UI press that "press" keeps down until "release".
		static PointerEventData s_held;

		public static void Feed(string line) => s_lines.Enqueue(line);

		// The pointer pressed on the centre of a UI object (a screen point with no camera, as RectTransformUtility
		// reads one).
		static PointerEventData PointerAt(GameObject target)
		{
			var data = new PointerEventData(EventSystem.current) { pointerPress = target };
			if (target != null && target.transform is RectTransform rect) data.position = rect.TransformPoint(rect.rect.center);
			return data;
		}

		// As the input module sends them: the release to the object that took the press, and the click only when
		// the nearest object that takes clicks above the one under the pointer is that one.
		static void Release(PointerEventData press)
		{
			ExecuteEvents.Execute(press.pointerPress, press, ExecuteEvents.pointerUpHandler);
			if (press.pointerPress == ExecuteEvents.GetEventHandler<IPointerClickHandler>(press.pointerEnter)) ExecuteEvents.Execute(press.pointerPress, press, ExecuteEvents.pointerClickHandler);
		}

		// The object at the path, or for "path#n" the n-th active object of the path's last name under its
		// parent, in sibling order.
		static GameObject Pick(string path)
		{
			int hash = path.LastIndexOf('#'), slash = path.LastIndexOf('/');
			if (hash < slash || slash < 0 || !int.TryParse(path.Substring(hash + 1), out int n)) return GameObject.Find(path);
			GameObject parent = GameObject.Find(path.Substring(0, slash));
			string name = path.Substring(slash + 1, hash - slash - 1);
			if (parent != null)
				foreach (Transform child in parent.transform)
					if (child.gameObject.activeInHierarchy && child.name == name && --n == 0) return child.gameObject;
			return null;
		}

		internal static void ReadDevices()
		{
			while (s_lines.TryDequeue(out string line))
			{
				// The argument is taken as written to its end: an object's name may end in a space.
				string[] words = line.TrimStart().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				string arg = words.Length > 1 ? words[1].TrimStart() : "";
				switch (words.Length > 0 ? words[0] : "")
				{
					case "axis":
						string[] axis = arg.Split(' ');
						s_axes[axis[0]] = axis.Length > 1 && float.TryParse(axis[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0f;
						break;
					case "click":
					case "press":
						// The pointer is at the object's centre; the click goes to the object or, as the input
						// module sends it, to the nearest object above it that takes clicks.
						GameObject target = Pick(arg);
						if (target != null && !(target.transform is RectTransform) && Camera.main != null)
						{
							s_mouse = Camera.main.WorldToScreenPoint(target.transform.position);
							s_pressFrame = Time.frameCount;
							s_releaseFrame = words[0] == "click" ? s_pressFrame + 1 : int.MaxValue;
							break;
						}
						// As the input module sends it: the press to the nearest object above that takes presses
						// (else the one that takes clicks); a click lets it go at once.
						PointerEventData press = PointerAt(target);
						press.pointerEnter = target;
						press.pointerPress = ExecuteEvents.ExecuteHierarchy(target, press, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
						if (press.pointerPress == null) Debug.Log("input: nothing to click at " + arg);
						if (words[0] == "click") Release(press);
						else s_held = press;
						break;
					case "release":
						if (s_releaseFrame == int.MaxValue) s_releaseFrame = Math.Max(Time.frameCount, s_pressFrame + 1);
						if (s_held != null) Release(s_held);
						s_held = null;
						break;
					case "drag":
						string[] drag = arg.Split(' ');
						PointerEventData move = PointerAt(GameObject.Find(drag[0]));
						GameObject dragger = ExecuteEvents.ExecuteHierarchy(move.pointerPress, move, ExecuteEvents.beginDragHandler);
						if (dragger == null) { Debug.Log("input: nothing to drag at " + drag[0]); break; }
						move.position += new Vector2(float.Parse(drag[1], CultureInfo.InvariantCulture), float.Parse(drag[2], CultureInfo.InvariantCulture));
						ExecuteEvents.Execute(dragger, move, ExecuteEvents.dragHandler);
						ExecuteEvents.Execute(dragger, move, ExecuteEvents.endDragHandler);
						break;
					case "type":
						string[] typed = arg.Split(' ', 2);
						UI.InputField field = GameObject.Find(typed[0])?.GetComponent<UI.InputField>();
						if (field != null) field.text += typed.Length > 1 ? typed[1] : "";
						break;
					case "pause":
					case "resume":
						FrameLoop.SendToAll("OnApplicationPause", words[0] == "pause");
						break;
					case "quit":
						Application.Quit();
						break;
				}
			}
		}
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
	}
}
