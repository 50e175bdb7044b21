/*
 * Sways the object's local x along a sine of phase scaled by amplitude, advancing phase by
 * frequency once per frame, so the speed depends on frame rate. The result is clamped to [-150,
 * 100], which the default amplitude of 16 never reaches. Any exception disables the component.
 */
using UnityEngine;

public class MoveLeftNRight : MonoBehaviour
{
    private float floatDiff;
    public float amplitude = 16;
    public float frequency = .18f;
    public float phase = .5f;

    private void Update()
    {
        try
        {
            floatDiff = Mathf.Sin(phase) * amplitude;

            phase += frequency;

            Vector3 pos = transform.localPosition;
            pos.x = Mathf.Clamp(floatDiff, -150, 100);
            transform.localPosition = pos;
        }
        catch
        {
            enabled = false;
        }
    }
}
