/*
 * Each frame, after Update, turns this object part of the way toward the target, so it eases
 * around to face it instead of snapping.
 */
using UnityEngine;

/// <summary>
/// Smoothly rotates the transform to face the specified target.
/// </summary>

[AddComponentMenu("NGUI/Examples/Look At Target")]
public class LookAtTarget : MonoBehaviour
{
	public int level = 0;
	public Transform target;
	public float speed = 8f;

	Transform mTrans;

	void Start () { mTrans = transform; }

	void LateUpdate ()
	{
		if (target != null)
		{
			// The direction runs from this object to the target, so the rotation made from it
			// points the object's forward axis at the target.
			var vec = target.position - mTrans.position;
			var mag = vec.magnitude;

			// A near-zero direction has no usable facing, so the rotation is left as it is when
			// the two positions almost coincide.
			if (mag > 0.001f)
			{
				var rot = Quaternion.LookRotation(vec);
				// The blend factor is speed times frame time, capped at 1; with speed 8 at 60 fps
				// that is about 0.13, so each frame covers roughly 13% of the remaining turn.
				mTrans.rotation = Quaternion.Slerp(mTrans.rotation, rot, Mathf.Clamp01(speed * Time.deltaTime));
			}
		}
	}
}
