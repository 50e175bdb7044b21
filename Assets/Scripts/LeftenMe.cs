/*
 * Keeps the left edge of the combined child renderer bounds fixed at the object's original local
 * x. On a frame whose rotation matches the previous one, it measures the horizontal extent
 * relative to the object's position and shifts local x by the left offset. Small changes in bounds
 * are ignored.
 */
using UnityEngine;

public class LeftenMe : MonoBehaviour
{
    private Renderer[] allRenderers;
    private float originalX;
    private Vector2 lbds = new Vector2();
    private Quaternion lRot = new Quaternion();

    private void Awake()
    {
        allRenderers = GetComponentsInChildren<Renderer>();
        originalX = transform.localPosition.x;
    }

    private void LateUpdate()
    {
        Quaternion rot = transform.rotation;
        // Bounds are measured only when the rotation equals the previous frame's rotation, and
        // lRot is updated every frame either way.
        if (lRot == rot)
        {
            Vector2 bounds = GetBounds();

            // Squared change must exceed 3: a change of (1, 1) gives 2 and moves nothing, while
            // (2, 0) gives 4 and moves the object.
            if ((bounds - lbds).sqrMagnitude > 3)
            {
                lbds = bounds;
                Vector3 localPos = transform.localPosition;
                localPos.x = originalX;
                // With originalX 0 and a left offset of -40, local x becomes 40.
                localPos.x -= bounds.x;
                transform.localPosition = localPos;
            }

        }
        lRot = rot;
    }

    private Vector2 GetBounds()
    {
        try
        {
            // These are starting sentinels. With no renderers the result is (10000 - px, -10000 -
            // px).
            float minx = 10000;
            float maxx = -10000;
            int livs = allRenderers.Length;
            while (livs-- > 0)
            {
                minx = Mathf.Min(allRenderers[livs].bounds.min.x, minx);
                maxx = Mathf.Max(allRenderers[livs].bounds.max.x, maxx);
            }

            return new Vector2(minx - transform.position.x, maxx - transform.position.x);
        }
        catch
        {
            // Reading bounds from a destroyed renderer throws, so the list is rebuilt from the
            // current children and the call retried.
            allRenderers = GetComponentsInChildren<Renderer>();
            return GetBounds();
        }
    }
}
