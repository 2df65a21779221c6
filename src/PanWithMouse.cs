/*
 * Each frame, tilts this object away from its starting local rotation toward the pointer. How far
 * the pointer sits from the screen centre sets the angle, which is smoothed over time.
 */
using UnityEngine;

/// <summary>
/// This script lets you easily make an object pan in response to mouse movement.
/// </summary>

[AddComponentMenu("NGUI/Examples/Pan With Mouse")]
public class PanWithMouse : MonoBehaviour
{
	public Vector2 degrees = new Vector2(5f, 3f);
	public float range = 1f;

	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;

	void Start ()
	{
		mTrans = transform;
		// Every tilt is applied on top of this rotation, captured once, so the offsets never build
		// up from frame to frame.
		mStart = mTrans.localRotation;
	}

	void Update ()
	{
		float delta = RealTime.deltaTime;

		Vector3 pos = UICamera.lastEventPosition;
		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;

		// Range is kept at 0.1 or more, because it divides the offsets below.
		if (range < 0.1f) range = 0.1f;
		// The offset from centre is normalised to -1..1 and then divided by range. With range 0.5,
		// a pointer halfway to the right edge already gives the full 1.
		float rangeX = Mathf.Clamp((pos.x - halfWidth) / halfWidth / range, -1f, 1f);
		float rangeY = Mathf.Clamp((pos.y - halfHeight) / halfHeight / range, -1f, 1f);

		// Moves the current offset toward the target at a rate of five times the frame time, so
		// sudden pointer jumps turn into a smooth pan.
		mRot = Vector2.Lerp(mRot, new Vector2(rangeX, rangeY), delta * 5f);

		// Horizontal offset turns the object about Y, and vertical offset turns it about X with
		// its sign flipped. Each is scaled by its own entry in degrees.
		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * degrees.y, mRot.x * degrees.x, 0f);
	}
}
