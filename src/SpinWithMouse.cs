using UnityEngine;

/// <summary>
/// Add this script to and object and it will start spinning when you drag it.
/// Alternatively you can assign a target to spin.
/// </summary>

[AddComponentMenu("NGUI/Examples/Spin With Mouse")]
public class SpinWithMouse : MonoBehaviour
{
	public Transform target;
	public float speed = 1f;

	Transform mTrans;

	void Start () { mTrans = transform; }

	void OnDrag (Vector2 delta)
	{
		// Clears the pending click so releasing after a drag does not also count as a click.
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

		if (target != null)
		{
			// Half a degree per pixel times speed: a 100-pixel drag to the right turns -50° about
			// the parent's up axis.
			target.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
		}
		else
		{
			mTrans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
		}
	}
}
