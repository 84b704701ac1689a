// Stand-in for what Unity's serializer does to script fields (not a Unity API): the empty values
// that AddComponent gives serialized fields, and the field copy that Instantiate makes, with
// references inside the copied hierarchy pointed at the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Serializer
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static bool IsEngine(Type t) => t.Assembly == typeof(Object).Assembly;

		static bool IsSerialized(FieldInfo f) =>
			!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType);

		static bool IsSerializable(Type t)
		{
			if (t.IsArray) return IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsPlainSerializable(t)
				|| (t.IsValueType && (IsEngine(t) || t.IsSerializable));
		}

		static bool IsPlainSerializable(Type t) => t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && !IsEngine(t) && t.Assembly != typeof(object).Assembly;

		static IEnumerable<FieldInfo> ScriptFields(Type type)
		{
			for (Type t = type; t != null && !IsEngine(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (IsSerialized(f)) yield return f;
		}

		/// <summary>Gives null strings, arrays, lists and [Serializable] class fields of a script an empty value.</summary>
		internal static void Defaults(object obj, int depth = 0)
		{
			// Nesting deeper than seven levels gets no defaults in this stub, whereas Unity's
			// serializer stops at a depth of ten.
			if (depth > 7) return;
			foreach (FieldInfo f in ScriptFields(obj.GetType()))
			{
				Type t = f.FieldType;
				object v = f.GetValue(obj);
				if (t == typeof(string) && v == null) f.SetValue(obj, "");
				else if (t.IsArray)
				{
					if (v == null) f.SetValue(obj, v = Array.CreateInstance(t.GetElementType(), 0));
					if (IsPlainSerializable(t.GetElementType()))
						for (int i = 0; i < ((Array)v).Length; i++)
						{
							object e = ((Array)v).GetValue(i);
							if (e == null) ((Array)v).SetValue(e = Activator.CreateInstance(t.GetElementType(), true), i);
							Defaults(e, depth + 1);
						}
				}
				else if (t.IsGenericType && v == null) f.SetValue(obj, Activator.CreateInstance(t));
				else if (IsPlainSerializable(t))
				{
					if (v == null) f.SetValue(obj, v = Activator.CreateInstance(t, true));
					Defaults(v, depth + 1);
				}
			}
		}

		/// <summary>Copies a component's fields into its copy: every field of an engine part, the serialized ones of a script.</summary>
		internal static void Copy(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				foreach (FieldInfo f in t.GetFields(Fields))
					if (IsEngine(t) ? !f.IsInitOnly : IsSerialized(f))
						f.SetValue(dst, Remap(f.GetValue(src), map));
			}
			Defaults(dst);
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object n) ? n : o;
				case Array a:
					Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
					return copy;
				case IList list when v.GetType().IsGenericType:
					var l = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in list) l.Add(Remap(e, map));
					return l;
				case IDictionary d: return Activator.CreateInstance(v.GetType(), d);
			}
			if (!IsPlainSerializable(v.GetType())) return v;
			object c = Activator.CreateInstance(v.GetType(), true);
			for (Type t = v.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields)) f.SetValue(c, Remap(f.GetValue(v), map));
			return c;
		}
	}
}
