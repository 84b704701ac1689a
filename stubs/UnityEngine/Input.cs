// Stand-in for Unity's Input: keys pressed and touches of this frame, which the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, P, U }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly List<Touch> frameTouches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static Touch[] touches => frameTouches.ToArray();

		/// <summary>The host: a key goes down in the next frame.</summary>
		public static void PressKey(KeyCode key) => down.Add(key);
		/// <summary>The host: a finger's touch in the next frame.</summary>
		public static void AddTouch(Touch touch) => frameTouches.Add(touch);

		internal static void EndFrame()
		{
			down.Clear();
			frameTouches.Clear();
		}
	}
}
