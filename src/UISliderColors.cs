/*
 * Each frame, colours a sprite by blending between neighbouring entries of a colour list, picked
 * by the value of a progress bar or a fill.
 */
using UnityEngine;

/// <summary>
/// Slider sprite's color tween example. Similar in function to UIButtonColor, but with 3+ colors.
/// </summary>

[AddComponentMenu("NGUI/Examples/Slider Colors")]
public class UISliderColors : MonoBehaviour
{
	public UISprite sprite;

	public Color[] colors = new Color[]
	{
		Color.red,
		Color.yellow,
		Color.green,
	};

	UIProgressBar mBar;
	UIBasicSprite mSprite;

	void Start ()
	{
		mBar = GetComponent<UIProgressBar>();
		mSprite = GetComponent<UIBasicSprite>();
		// Calling Update here sets the colour before the first frame is drawn.
		Update();
	}

	void Update ()
	{
		if (sprite == null || colors.Length == 0) return;

		// With no progress bar, the sibling sprite's fill amount is used instead.
		float val = mBar != null ? mBar.value : mSprite.fillAmount;
		// Spreads the 0..1 value across the gaps between colours. With three colours, 0.75 becomes
		// 1.5, which is halfway from the second colour to the third.
		val *= colors.Length - 1;
		int index = Mathf.FloorToInt(val);

		Color c = colors[0];
		if (index >= 0)
		{
			if (index + 1 < colors.Length)
			{
				float f = val - index;
				c = Color.Lerp(colors[index], colors[index + 1], f);
			}
			else if (index < colors.Length) c = colors[index];
			else c = colors[colors.Length - 1];
		}

		// Only the colour's hue changes; the sprite keeps its existing alpha.
		c.a = sprite.color.a;
		sprite.color = c;
	}
}
