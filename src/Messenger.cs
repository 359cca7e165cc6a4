using System;
using System.Collections.Generic;

/// <summary>
/// Static event bus: listeners added under a name are all called when that name is invoked.
/// </summary>
public static class Messenger<T>
{
	static Dictionary<string, Action<T>> m_events = new Dictionary<string, Action<T>>();

	public static void AddListener(string a_eventName, Action<T> a_handler)
	{
		Action<T> handlers;
		m_events.TryGetValue(a_eventName, out handlers);
		m_events[a_eventName] = handlers + a_handler;
	}

	/// <summary>
	/// Calls every listener of the name; a name nobody listens to is ignored. A listener whose
	/// component has been destroyed is not called but forgotten.
	/// </summary>
	public static void Invoke(string a_eventName, T a_arg)
	{
		Action<T> handlers;
		if(m_events.TryGetValue(a_eventName, out handlers) && handlers != null)
		{
			foreach(Action<T> handler in handlers.GetInvocationList())
			{
				if(handler.Target is UnityEngine.Object && (UnityEngine.Object)handler.Target == null)
				{
					m_events[a_eventName] -= handler;
				}
				else
				{
					handler(a_arg);
				}
			}
		}
	}
}
