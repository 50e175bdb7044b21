// Stand-in for UnityEngine's enums, with the members the game names.
using System;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2 }

	/// <summary>
	/// Only the names match Unity's; the numbers do not, since Unity gives A the value 97.
	/// </summary>
	public enum KeyCode
	{
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Mouse0,
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }
	public enum SystemLanguage { English, French, German, Italian, Portuguese, Spanish, Russian, Japanese, Korean, ChineseSimplified, ChineseTraditional }
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAlignment { Left, Center, Right }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
