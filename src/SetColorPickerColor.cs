using System;
using UnityEngine;

/// <summary>
/// This example script sets the widget's color to the current color picker's value.
/// </summary>

[RequireComponent(typeof(UIWidget))]
public class SetColorPickerColor : MonoBehaviour
{
	[NonSerialized] UIWidget mWidget;

	public void SetToCurrent ()
	{
		// Fetched on first call; RequireComponent keeps a UIWidget on this object.
		if (mWidget == null) mWidget = GetComponent<UIWidget>();
		// With no current picker the color is left unchanged.
		if (UIColorPicker.current != null) mWidget.color = UIColorPicker.current.value;
	}
}
