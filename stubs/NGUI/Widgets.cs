// Stand-in for NGUI's widgets and input: each widget holds what it shows (nothing is drawn),
// UIButton runs its onClick EventDelegates on OnClick while enabled, and UICamera delivers the
// host's clicks and presses to objects active in the hierarchy.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color = Color.white;
	public int depth;
	public int height;
	public float fillAmount = 1;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIGrid : MonoBehaviour { }

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
}

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }
	public State state;
	public Color defaultColor = Color.white;
	public Color hover = Color.white;
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string normalSprite;
	[SerializeField] bool mEnabled = true;

	/// <summary>A disabled button shows the Disabled state and ignores clicks.</summary>
	public bool isEnabled
	{
		get { return mEnabled; }
		set { mEnabled = value; state = value ? State.Normal : State.Disabled; }
	}

	void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}

/// <summary>A target behaviour, a method name and its arguments.</summary>
[Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public object[] parameters;

	public EventDelegate() { }
	public EventDelegate(MonoBehaviour target, string methodName, params object[] parameters)
	{
		this.target = target; this.methodName = methodName; this.parameters = parameters;
	}

	public void Execute()
	{
		if (target) Engine.Call(target, methodName, parameters ?? new object[0]);
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}

public static class NGUITools
{
	/// <summary>A whole number from min to max, both included.</summary>
	public static int RandomRange(int min, int max) { return UnityEngine.Random.Range(min, max + 1); }
}

/// <summary>NGUI's input: the host's clicks and presses reach the object they are made on.</summary>
public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Touch, Controller }
	public static ControlScheme currentScheme = ControlScheme.Mouse;

	/// <summary>Nothing hovers without a pointer.</summary>
	public static bool IsHighlighted(GameObject go) { return false; }

	/// <summary>Press, release and click; false when the object is not active.</summary>
	public static bool Click(GameObject go)
	{
		if (!Press(go)) return false;
		go.SendMessage("OnPress", false);
		go.SendMessage("OnClick");
		return true;
	}

	public static bool Press(GameObject go) { return Send(go, true); }
	public static bool Release(GameObject go) { return Send(go, false); }

	static bool Send(GameObject go, bool pressed)
	{
		if (!go || !go.activeInHierarchy) return false;
		go.SendMessage("OnPress", pressed);
		return true;
	}
}
