/*
 * Broadcasts named events to the listeners added under that name. Each arity keeps its own table.
 * Broadcasting with no listener and removing an absent listener do nothing; a broadcast calls the
 * listeners that were added when it began, so a listener may remove itself.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Each delegate type pairs with one Messenger class. Messenger&lt;T&gt; and Messenger&lt;T, U&gt;
/// keep a separate static table per closed type, so Messenger&lt;int&gt; and
/// Messenger&lt;string&gt; never share listeners, even under the same event name.
/// </summary>
public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);

static class MessengerTable
{
	public static void Add(Dictionary<string, Delegate> table, string eventType, Delegate handler)
	{
		Delegate current;
		// When the event is new, TryGetValue leaves current null and Delegate.Combine(null,
		// handler) returns the handler itself. Adding the same handler twice makes it run twice
		// per broadcast.
		table.TryGetValue(eventType, out current);
		table[eventType] = Delegate.Combine(current, handler);
	}

	public static void Remove(Dictionary<string, Delegate> table, string eventType, Delegate handler)
	{
		Delegate current;
		if (!table.TryGetValue(eventType, out current))
		{
			return;
		}
		// Delegate.Remove drops only the last matching entry, and returns current unchanged when
		// the handler is absent. A null result means no listener is left, and removing the key
		// keeps Broadcast from calling a null delegate.
		current = Delegate.Remove(current, handler);
		if (current == null)
		{
			table.Remove(eventType);
		}
		else
		{
			table[eventType] = current;
		}
	}
}

public static class Messenger
{
	static readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	public static void AddListener(string eventType, Callback handler) { MessengerTable.Add(eventTable, eventType, handler); }
	public static void RemoveListener(string eventType, Callback handler) { MessengerTable.Remove(eventTable, eventType, handler); }

	public static void Broadcast(string eventType)
	{
		Delegate d;
		// The cast holds because only Callback handlers enter this table. If a listener throws,
		// the listeners after it in the invocation list are not called.
		if (eventTable.TryGetValue(eventType, out d))
		{
			((Callback)d)();
		}
	}
}

public static class Messenger<T>
{
	static readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	public static void AddListener(string eventType, Callback<T> handler) { MessengerTable.Add(eventTable, eventType, handler); }
	public static void RemoveListener(string eventType, Callback<T> handler) { MessengerTable.Remove(eventTable, eventType, handler); }

	public static void Broadcast(string eventType, T arg1)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
		{
			((Callback<T>)d)(arg1);
		}
	}
}

public static class Messenger<T, U>
{
	static readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	public static void AddListener(string eventType, Callback<T, U> handler) { MessengerTable.Add(eventTable, eventType, handler); }
	public static void RemoveListener(string eventType, Callback<T, U> handler) { MessengerTable.Remove(eventTable, eventType, handler); }

	public static void Broadcast(string eventType, T arg1, U arg2)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d))
		{
			((Callback<T, U>)d)(arg1, arg2);
		}
	}
}
