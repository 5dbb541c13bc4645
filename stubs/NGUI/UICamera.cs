// Stand-in for NGUI's UICamera, which turns touches into clicks. There is no screen here: a tap
// names the button or trigger that the finger is on.
using UnityEngine;

public static class UICamera {
	/// <summary>
	/// Taps the newest shown object of that name whose Collider, where it has one, is enabled, and
	/// runs its onClick. A shown top-level object with an enabled Collider is a full-screen blocker:
	/// it takes every tap outside itself, above everything but the blockers shown after it.
	/// Answers whether the tap reached its object.
	/// </summary>
	public static bool Tap (string name) {
		for (int i = Engine.objects.Count - 1; i >= 0; i--) {
			GameObject go = Engine.objects[i];
			if (go.name != name || !go.activeInHierarchy)
				continue;
			Collider col = go.GetComponent<Collider> ();
			if (col != null && !col.enabled)
				continue;
			if (IsBlocked (go))
				return false;
			foreach (Component c in go.components.ToArray ()) {
				if (c is UIButton button)
					EventDelegate.Execute (button.onClick);
				else if (c is UIEventTrigger trigger)
					EventDelegate.Execute (trigger.onClick);
			}
			return true;
		}
		return false;
	}

	static bool IsBlocked (GameObject go) {
		Transform root = go.transform;
		while (root.parent != null)
			root = root.parent;
		int own = IsBlocker (root.gameObject) ? Engine.objects.IndexOf (root.gameObject) : -1;
		for (int i = own + 1; i < Engine.objects.Count; i++)
			if (IsBlocker (Engine.objects[i]))
				return true;
		return false;
	}

	static bool IsBlocker (GameObject go) {
		Collider col = go.GetComponent<Collider> ();
		return go.transform.parent == null && go.activeSelf && col != null && col.enabled;
	}
}
