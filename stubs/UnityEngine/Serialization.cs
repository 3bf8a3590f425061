// Stand-in of Unity's serialization of script fields (public or [SerializeField], not readonly or
// [NonSerialized]): a new component gets empty strings, lists, arrays and [Serializable] objects in
// those fields, as Unity gives them, and JSON can fill them (JsonUtility, Resources' ScriptableObjects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

namespace UnityStandIn
{
	static class Serialization
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(UnityEngine.Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) yield return f;
				}
			}
		}

		internal static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && !typeof(UnityEngine.Object).IsAssignableFrom(t) && t != typeof(string)
				&& t.GetCustomAttribute<SerializableAttribute>() != null && t.GetConstructor(Type.EmptyTypes) != null
				&& !typeof(Delegate).IsAssignableFrom(t);
		}

		internal static void InitDefaults(object target, int depth = 0)
		{
			if (depth > 7) return;
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				if (f.GetValue(target) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(target, string.Empty);
				else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
				else if (IsSerializableClass(t))
				{
					object value = Activator.CreateInstance(t);
					InitDefaults(value, depth + 1);
					f.SetValue(target, value);
				}
			}
		}

		internal static void Fill(object target, JsonElement json)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				JsonElement value;
				if (!json.TryGetProperty(f.Name, out value))
				{
					UnityEngine.Serialization.FormerlySerializedAsAttribute former = f.GetCustomAttribute<UnityEngine.Serialization.FormerlySerializedAsAttribute>();
					if (former == null || !json.TryGetProperty(former.oldName, out value)) continue;
				}
				object current = f.GetValue(target);
				f.SetValue(target, Read(value, f.FieldType, current));
			}
			if (target is ISerializationCallbackReceiver receiver) receiver.OnAfterDeserialize();
		}

		static object Read(JsonElement value, Type t, object current)
		{
			if (value.ValueKind == JsonValueKind.Null) return null;
			if (t == typeof(string)) return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
			if (t == typeof(bool)) return value.ValueKind == JsonValueKind.Number ? value.GetInt32() != 0 : value.GetBoolean();
			if (t.IsEnum) return value.ValueKind == JsonValueKind.String ? Enum.Parse(t, value.GetString()) : Enum.ToObject(t, value.GetInt32());
			if (t.IsPrimitive) return Convert.ChangeType(value.GetDouble(), t);
			if (typeof(UnityEngine.Object).IsAssignableFrom(t)) return current;
			Type element = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
			if (element != null)
			{
				IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
				foreach (JsonElement item in value.EnumerateArray()) list.Add(Read(item, element, null));
				if (!t.IsArray) return list;
				Array array = Array.CreateInstance(element, list.Count);
				list.CopyTo(array, 0);
				return array;
			}
			// Any struct outside UnityEngine is filled field by field here even without
			// [Serializable], whereas Unity serializes a custom struct only when it carries that
			// attribute.
			if (IsSerializableClass(t) || (t.IsValueType && t.Namespace != "UnityEngine"))
			{
				object obj = current;
				if (obj == null)
				{
					obj = Activator.CreateInstance(t);
					InitDefaults(obj);
				}
				Fill(obj, value);
				return obj;
			}
			return value.Deserialize(t, new JsonSerializerOptions { IncludeFields = true });
		}
	}
}
