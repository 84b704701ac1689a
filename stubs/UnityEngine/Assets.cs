// Stand-ins for Unity's asset types: blank, named placeholders (nothing is drawn or played).
namespace UnityEngine
{
	public class Sprite : Object { }

	public class Material : Object { }

	public class AudioClip : Object { }

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T so = (T)System.Activator.CreateInstance(typeof(T), true);
			Serializer.Defaults(so);
			return so;
		}
	}
}
