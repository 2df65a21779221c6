// A small working replacement for the NGUI kit's members that the scripts call: delegates, a tweener
// that runs on the frame, widgets, labels, a progress bar, a colour picker and the UI camera's state.
// No renderer: a label's characters stand one unit wide each along x.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	// Runs a copy of the list, as the delegates may remove themselves while it runs.
	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToList()) d.callback();
	}
}

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float direction = 1f;

	public void PlayForward() { Play(1f); }
	public void PlayReverse() { Play(-1f); }
	void Play(float dir) { direction = dir; enabled = true; }

	public void SetOnFinished(EventDelegate del) { onFinished.Clear(); onFinished.Add(del); }
	public void RemoveOnFinished(EventDelegate del) { onFinished.Remove(del); }

	void Update()
	{
		tweenFactor = Mathf.Clamp01(tweenFactor + direction * RealTime.deltaTime / duration);
		if (tweenFactor == (direction > 0 ? 1f : 0f))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}
}

public class UIWidget : MonoBehaviour { public Color color = new Color(1, 1, 1, 1); }
public class UIBasicSprite : UIWidget { public float fillAmount = 1f; }
public class UISprite : UIBasicSprite { }

public class UILabel : UIWidget
{
	public string text = "";

	// The url of the [url=...] link whose printed character lies under the world position, else null.
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		int index = Mathf.FloorToInt(worldPos.x - transform.position.x), printed = 0;
		string url = null;
		for (int i = 0; i < text.Length; i++)
		{
			if (string.CompareOrdinal(text, i, "[url=", 0, 5) == 0)
			{
				int end = text.IndexOf(']', i);
				url = text.Substring(i + 5, end - i - 5);
				i = end;
			}
			else if (string.CompareOrdinal(text, i, "[/url]", 0, 6) == 0)
			{
				url = null;
				i += 5;
			}
			else if (printed++ == index) return url;
		}
		return null;
	}
}

public class UIButton : MonoBehaviour { public Color defaultColor; }

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			mValue = Mathf.Clamp01(value);
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}
}

public class UIColorPicker : MonoBehaviour
{
	public static UIColorPicker current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	Color mValue = new Color(1, 1, 1, 1);

	public Color value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}
}

public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }
	public class MouseOrTouch { public ClickNotification clickNotification = ClickNotification.Always; }

	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static Vector3 lastWorldPosition;
	public static Vector2 lastEventPosition;
}

public static class NGUITools
{
	public static Camera FindCameraForLayer(int layer)
	{
		return Application.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>())
			.FirstOrDefault(c => c != null && (c.cullingMask & (1 << layer)) != 0);
	}
}

public static class RealTime
{
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
