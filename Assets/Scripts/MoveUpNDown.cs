/*
 * Bobs local y along a sine of phase times amplitude, advancing by frequency each frame. Max(0)
 * keeps only the upper half, so y rests at 0 for the negative half of each cycle. Any exception
 * disables the component.
 */
using UnityEngine;

public class MoveUpNDown : MonoBehaviour
{
    private float floatDiff;
    public float amplitude = 16;
    public float frequency = .18f;
    public float phase = 1f;

    private void Update()
    {
        try
        {
            floatDiff = Mathf.Sin(phase) * amplitude;

            phase += frequency;

            Vector3 pos = transform.localPosition;
            pos.y = Mathf.Max(0, floatDiff);
            transform.localPosition = pos;
        }
        catch
        {
            enabled = false;
        }
    }
}
