// Stand-in for NGUI's widgets, buttons, grid and scroll parts: NGUI is not rebuilt, these hold only
// what the game's scripts and the start in example/ call.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget {
	public string text = "";
	public int fontSize = 24;
	public Color effectColor;
}

public class UISprite : UIWidget {
}

public class UIButton : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate> ();
}

public class UIEventTrigger : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate> ();
}

/// <summary>
/// Lays its children out in a column, in order.
/// </summary>
public class UIGrid : MonoBehaviour {
	public float cellHeight = 100f;

	public void Reposition () {
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild (i).localPosition = new Vector3 (0f, -cellHeight * i, 0f);
	}
}

public class UIScrollBar : MonoBehaviour {
	float value;

	/// <summary>
	/// Kept between 0 and 1.
	/// </summary>
	public float scrollValue {
		get { return value; }
		set { this.value = Math.Clamp (value, 0f, 1f); }
	}
}

public class UIScrollView : MonoBehaviour {
	/// <summary>
	/// How far the view is moved, as a fraction on each axis.
	/// </summary>
	public Vector3 dragAmount;

	public void SetDragAmount (float x, float y, bool updateScrollbars) {
		dragAmount = new Vector3 (x, y, 0f);
	}
}
