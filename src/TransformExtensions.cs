/*
 * Two extension methods put a transform back at its parent's origin with no rotation and scale one
 * unless kept, and zero a RectTransform's offsets.
 */
using UnityEngine;

public static class TransformExtensions
{
    public static void LocalReset(this Transform transform, bool keepScale)
    {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        if (keepScale == false) { transform.localScale = Vector3.one; }
    }

    public static void ResetOffsets(this RectTransform rectTransform)
    {
        rectTransform.offsetMin = rectTransform.offsetMax = new Vector2(0, 0);
    }
}
