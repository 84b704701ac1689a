// Stand-ins for Unity's plain components: sound (Play prints the clip; playOnAwake plays it as its
// object enters the scene), the Animator (keeps its parameters and state), particles (playing or
// stopped), renderers and cameras.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Components that only hold values: AudioSource.Play prints a line instead of playing, and
	/// Animator stores parameters and a state name but runs no transitions.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool playOnAwake = true;

		public void Play() => Console.WriteLine("Sound: " + (clip != null ? clip.name : name));
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state;

		public void SetInteger(string name, int value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
		public void Play(string stateName) => state = stateName;
	}

	public class Animation : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public static Camera main => Engine.objects.Where(g => g.inScene && g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class AndroidJavaClass
	{
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		/// <summary>
		/// Prints the call and returns default(T) instead of calling Java.
		/// </summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Console.WriteLine("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			return default(T);
		}
	}
}
