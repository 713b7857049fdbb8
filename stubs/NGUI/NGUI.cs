// Stand-in for NGUI, the UI plug-in the menus are built with: only the members the game calls. Widgets
// hold their text, sprite name, colour and texture; tweens really move their value from where it is to the
// target over their duration, frame by frame; tables and grids lay their active children out; a spring
// pulls a panel to its place. A tap on a button reaches it as NGUI's OnClick message.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UITiledSprite : UISprite
{
}

public class UITexture : UIWidget
{
	public Material material;
	public Texture mainTexture;

	/// <summary>Scales the widget to its texture's size in pixels.</summary>
	public void MakePixelPerfect()
	{
		if (mainTexture != null)
		{
			transform.localScale = new Vector3(mainTexture.width, mainTexture.height, 1f);
		}
	}
}

public class UIPanel : MonoBehaviour
{
}

public class UIButtonScale : MonoBehaviour
{
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;
}

/// <summary>Lays its active children out in a column, top down.</summary>
public class UITable : MonoBehaviour
{
	private const float RowHeight = 105f;

	public void Reposition()
	{
		int row = 0;
		foreach (GameObject child in NGUITools.ActiveChildren(gameObject))
		{
			child.transform.localPosition = new Vector3(0f, -RowHeight * row++, 0f);
		}
	}
}

/// <summary>Lays its active children out in a row, left to right.</summary>
public class UIGrid : MonoBehaviour
{
	private const float CellWidth = 16.8f;

	public void Reposition()
	{
		int cell = 0;
		foreach (GameObject child in NGUITools.ActiveChildren(gameObject))
		{
			child.transform.localPosition = new Vector3(CellWidth * cell++, 0f, 0f);
		}
	}
}

/// <summary>Pulls a panel's local position to a target, faster the stronger it is.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel spring = NGUITools.AddMissingComponent<SpringPanel>(go);
		spring.target = pos;
		spring.strength = strength;
		spring.enabled = true;
		return spring;
	}

	private void Update()
	{
		float pull = 1f - (float)System.Math.Exp(-strength * Time.deltaTime);
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, pull);
		if ((transform.localPosition - target).magnitude < 0.01f)
		{
			transform.localPosition = target;
			enabled = false;
		}
	}
}

/// <summary>Moves a value from "from" to "to" over its duration, along its curve, once played.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut
	}

	public Method method = Method.Linear;
	public float duration = 1f;

	private float m_Factor;
	private bool m_Forward = true;

	public void Reset()
	{
		m_Factor = m_Forward ? 0f : 1f;
	}

	public void Play(bool forward)
	{
		m_Forward = forward;
		enabled = true;
	}

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T tween = NGUITools.AddMissingComponent<T>(go);
		tween.duration = duration;
		tween.m_Forward = true;
		tween.m_Factor = 0f;
		tween.enabled = true;
		return tween;
	}

	private void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		m_Factor = Mathf.Clamp(m_Factor + (m_Forward ? step : -step), 0f, 1f);
		Sample(Curve(m_Factor));
		if (m_Factor >= 1f && m_Forward || m_Factor <= 0f && !m_Forward)
		{
			enabled = false;
		}
	}

	private float Curve(float t)
	{
		const float HalfPi = (float)(System.Math.PI / 2.0);
		switch (method)
		{
			case Method.EaseIn:
				return 1f - (float)System.Math.Sin(HalfPi * (1f - t));
			case Method.EaseOut:
				return (float)System.Math.Sin(HalfPi * t);
			case Method.EaseInOut:
				return t - (float)(System.Math.Sin(t * 4f * HalfPi) / (4f * HalfPi));
			default:
				return t;
		}
	}

	/// <summary>Sets the tweened value at this point (0 = from, 1 = to) of the way.</summary>
	protected abstract void Sample(float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}

	protected override void Sample(float t)
	{
		transform.localPosition = from + (to - from) * t;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}

	protected override void Sample(float t)
	{
		transform.localScale = from + (to - from) * t;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = Begin<TweenColor>(go, duration);
		tween.from = go.GetComponent<UIWidget>().color;
		tween.to = color;
		return tween;
	}

	protected override void Sample(float t)
	{
		GetComponent<UIWidget>().color = Color.Lerp(from, to, t);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = go.GetComponent<UIWidget>().alpha;
		tween.to = alpha;
		return tween;
	}

	protected override void Sample(float t)
	{
		GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, t);
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	internal static T AddMissingComponent<T>(GameObject go) where T : Component, new()
	{
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	internal static System.Collections.Generic.List<GameObject> ActiveChildren(GameObject go)
	{
		System.Collections.Generic.List<GameObject> children = new System.Collections.Generic.List<GameObject>();
		foreach (GameObject child in Engine.ChildrenOf(go))
		{
			if (child.activeSelf)
			{
				children.Add(child);
			}
		}
		return children;
	}
}
