/*
 * Invokes a method chosen by name through reflection, with arguments taken from
 * SerializedParameter entries. Call picks the receiver, finds a method whose signature exactly
 * matches FunctionValueTypes and invokes it with FunctionParameters. The argument and type arrays
 * are built on first use and cached, so later changes to parameters are not seen once they exist.
 */
using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SerializedFunctionCall
{
	[SerializeField]
	GameObject target;
	[SerializeField]
	string classNameForStatic; // using inspector
	[SerializeField]
	string name;
	[SerializeField]
	SerializedParameter[] parameters;
	object[] _functionParameters;
	System.Type[] _functionParameterTypes;
	System.Type[] _functionValueTypes;

	bool IsStatic { get { return !string.IsNullOrEmpty(classNameForStatic); } }

	object[] FunctionParameters
	{
		get
		{
			if(_functionParameters == null)
			{
				_functionParameters = new object[parameters.Length];
				for(int i = 0; i < parameters.Length; i++)
				{
					_functionParameters[i] = parameters[i].Value;
				}
			}
			return _functionParameters;
		}
	}

	Type[] FunctionParameterTypes
	{
		get
		{
			if(_functionParameterTypes == null)
			{
				_functionParameterTypes = new System.Type[parameters.Length];
				for(int i = 0; i < parameters.Length; i++)
				{
					_functionParameterTypes[i] = parameters[i].ParamType;
				}
			}
			return _functionParameterTypes;
		}
	}

	Type[] FunctionValueTypes
	{
		get
		{
			if(_functionValueTypes == null)
			{
				var pars = FunctionParameters;
				_functionValueTypes = new Type[pars.Length];
				for(int i = 0; i < _functionValueTypes.Length; i++)
				{
					// Bool, int, float and string arguments use the runtime type of their value.
					// enum_ and object_ values are null and fall back to ParamType, so parameters
					// [int_, object_] give [Int32, UnityEngine.Object].
					_functionValueTypes[i] = (pars[i] != null) ? pars[i].GetType() : FunctionParameterTypes[i];
				}
			}
			return _functionValueTypes;
		}
	}
	// trick to call on each objects, mostly use GameObject,
	// other objects are internal function calls
	public bool Call(object target, bool no_warn = false)
	{
		if(this.target != null)
			target = this.target;

		Func<object, Type, BindingFlags, bool> action = (_target, t, bindings) =>
		{
			MethodInfo methodInfo = t.GetMethod(name, bindings, null, FunctionValueTypes, null);
			if (methodInfo != null)
			{
				methodInfo.Invoke(_target, FunctionParameters);
				return true;
			}
			return false;
		};

		// The class is looked up only in the assembly containing SerializedFunctionCall, and it
		// replaces any receiver chosen above.
		if(IsStatic) target = GetType().Assembly.GetType(classNameForStatic);
		bool called = false;
		if(target as GameObject != null)
		{
			var comps = (target as GameObject).GetComponents<Component>();
			// Every component is tried, so the method runs on each component that declares it, and
			// the result is true if at least one matched.
			foreach(var c in comps) called |= action(c, c.GetType(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		else if(IsStatic)
		{
			called |= action(null, (Type)target, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		}
		else
		{
			called |= action(target, target.GetType(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		return called;
	}
}
