using UnityEngine;

/// <summary>
/// A camera shake: offset swings between +amplitude and -amplitude and dies out over its frames.
/// </summary>
public class Shaker
{
	public Vector2 offset;
	Vector2 amplitude;
	int frames;
	int left;

	public void Shock(float strength, Vector2 amplitude, int frames, float decay)
	{
		this.amplitude = amplitude;
		this.frames = left = frames;
	}

	public void Update()
	{
		float k = left == 0 ? 0 : (left % 2 == 0 ? 1 : -1) * (float)left-- / frames;
		offset = new Vector2(amplitude.x * k, amplitude.y * k);
	}
}
