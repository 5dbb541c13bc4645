// Stand-in for NGUI's EventDelegate: a method of a script found by name, private ones too, with one
// parameter entry per parameter of that method.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate {
	public class Parameter {
		public object value;
	}

	MonoBehaviour target;
	MethodInfo method;
	public Parameter[] parameters;

	public EventDelegate (MonoBehaviour target, string methodName) {
		this.target = target;
		method = Engine.FindMethod (target.GetType (), methodName);
		parameters = new Parameter[method.GetParameters ().Length];
		for (int i = 0; i < parameters.Length; i++)
			parameters[i] = new Parameter ();
	}

	/// <summary>
	/// Calls the method with each parameter's value; a destroyed target is skipped.
	/// </summary>
	public void Execute () {
		if (target == null)
			return;
		object[] args = new object[parameters.Length];
		for (int i = 0; i < args.Length; i++)
			args[i] = parameters[i].value;
		method.Invoke (target, args);
	}

	/// <summary>
	/// Empties the list and puts the one delegate in.
	/// </summary>
	public static void Set (List<EventDelegate> list, EventDelegate del) {
		list.Clear ();
		list.Add (del);
	}

	public static void Execute (List<EventDelegate> list) {
		foreach (EventDelegate del in list.ToArray ())
			del.Execute ();
	}
}
