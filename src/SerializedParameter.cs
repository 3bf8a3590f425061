/*
 * Stores one Inspector-editable argument as text plus a type tag. Unity serializes only _type and
 * rawValue. OnAfterDeserialize parses rawValue into the bool, int or float cache, and
 * OnBeforeSerialize writes the cache back, so Value and the typed getters show what was saved.
 * ParamType maps the tag to a System.Type for method lookup.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SerializedParameter : ISerializationCallbackReceiver
{
	// called when the function is created, just to set the right param type here
	// Since Enum is a class, but not a UnityEngine.Object, so we need to separate
	// it from the object. Enum CAN be used on components, but it cannot be accessed
	// from the reflection. So we can live with its limit here.
	public enum type
	{
		bool_,
		int_,
		float_,
		string_,
		enum_,
		object_,
	}

	[SerializeField]
	type _type;
	[SerializeField]
	string rawValue;
	bool _bool;
	int _int;
	float _float;

	/// <summary>
	/// Indexed by the ordinal of type, so its order must match the enum, from bool_ (0) mapping to
	/// bool through object_ (5) mapping to UnityEngine.Object.
	/// </summary>
	static Type[] typemap = new Type[] {typeof(bool), typeof(int), typeof(float), typeof(string), typeof(Enum), typeof(Object)};
	System.Type _paramType;

	public static Type Typemap(int typeEnumIndex, int typeID)
	{
		// int type ID is for checking type for enum & object only
		// not in use yet
		return typemap[typeEnumIndex];
	}

	public object Value
	{
		get
		{
			// enum_ and object_ keep no value here and yield null.
			switch(_type)
			{
			case type.bool_: return _bool;
			case type.int_: return _int;
			case type.float_: return _float;
			case type.string_: return rawValue;
			default: return null;
			}
		}
	}

	public bool Bool { get { return _bool; } }
	public int Int { get { return _int; } }
	public float Float { get { return _float; } }
	public string String { get { return rawValue; } }

	// get the ParamType from editor
	public Type ParamType
	{
		get
		{
			// Computed on first access and cached in _paramType.
			return _paramType ?? (_paramType = Typemap((int)_type, _int));
		}
	}

	public void OnAfterDeserialize()
	{
		// deserialize unity types
		switch(_type)
		{
		// A rawValue that does not parse, null included, makes Parse throw during deserialization.
		case type.bool_: _bool = bool.Parse(rawValue); break;
		case type.int_: _int = int.Parse(rawValue); break;
		case type.float_: _float = float.Parse(rawValue); break;
		case type.string_: break; // do nothing
		}
	}

	public void OnBeforeSerialize()
	{
		switch(_type)
		{
		case type.bool_: rawValue = _bool.ToString(); break;
		case type.int_: rawValue = _int.ToString(); break;
		case type.float_: rawValue = _float.ToString(); break;
		case type.string_: break; // do nothing
		}
	}
}
