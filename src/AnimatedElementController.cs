using System.Collections;
using UnityEngine;

/// <summary>Moves the element it is on from startPosition to endPosition over duration seconds.</summary>
public class AnimatedElementController : MonoBehaviour
{
    public Vector3 startPosition, endPosition;
    public float duration = 0.3f;

    public bool IsAnimating { get; private set; }

    IEnumerator move;

    // Starts the move from the start position; false only stops it.
    public void SwitchAnimation(bool play)
    {
        Reset();
        if (play)
        {
            move = Move();
            StartCoroutine(move);
        }
    }

    public void Reset()
    {
        if (IsAnimating) { StopCoroutine(move); }
        IsAnimating = false;
        transform.localPosition = startPosition;
    }

    IEnumerator Move()
    {
        IsAnimating = true;
        for (float elapsed = 0; elapsed < duration;)
        {
            yield return 0;
            elapsed += Time.deltaTime;
            transform.localPosition = Vector3.Lerp(startPosition, endPosition, elapsed / duration);
        }
        IsAnimating = false;
    }
}
