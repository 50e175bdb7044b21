using UnityEngine;

/// <summary>The width a TextWidthLimiter gets instead of the text mesh's wrap width.</summary>
public class WidthLimiterAmount : MonoBehaviour
{
	public float amount;
}
