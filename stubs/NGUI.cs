// Stand-in for the NGUI UI kit: only the widgets and tweens that the game's scripts call.
using System;
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
	private float alphaValue = 1f;

	/// <summary>
	/// Clamped to 0..1, as NGUI clamps a widget's alpha.
	/// </summary>
	public float alpha
	{
		get { return alphaValue; }
		set { alphaValue = Math.Clamp(value, 0f, 1f); }
	}

	public void MakePixelPerfect()
	{
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIGrid : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
}

public class UICenterOnChild : MonoBehaviour
{
}

/// <summary>
/// Moves tweenFactor towards 1 (forward) or 0 (reverse) over duration seconds while enabled, then
/// disables itself.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	private int direction = 1;

	protected void Update()
	{
		tweenFactor = Math.Clamp(tweenFactor + direction * Time.deltaTime / duration, 0f, 1f);
		Sample();
		if (tweenFactor == (direction > 0 ? 1f : 0f))
			enabled = false;
	}

	public void ResetToBeginning()
	{
		tweenFactor = direction > 0 ? 0f : 1f;
		Sample();
	}

	public void PlayForward()
	{
		direction = 1;
		enabled = true;
	}

	public void PlayReverse()
	{
		direction = -1;
		enabled = true;
	}

	protected abstract void Sample();
}

/// <summary>
/// Sets the alpha of the UITexture on its object.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample()
	{
		GetComponent<UITexture>().alpha = from + (to - from) * tweenFactor;
	}
}

public class TweenScale : UITweener
{
	protected override void Sample()
	{
	}
}
