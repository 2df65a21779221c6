/*
 * Scales the duration of every tween on this object and its children by the current progress bar's
 * value.
 */
using UnityEngine;

public class Tutorial5 : MonoBehaviour
{
    public void SetDurationToCurrentProgress()
    {
        var tweeners = GetComponentsInChildren<UITweener>();
        foreach(var tweener in tweeners)
        {
            // Progress 0 gives 2 s, progress 1 gives 0.5 s, and 0.5 gives 1.25 s, so more progress
            // means faster tweens.
            tweener.duration = Mathf.Lerp(2f, .5f, UIProgressBar.current.value);
        }
    }
}
