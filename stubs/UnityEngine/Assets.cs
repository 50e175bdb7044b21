// Stand-in for UnityEngine's assets (blank placeholders: there is no art) and the serialization attribute.
using System;

namespace UnityEngine
{
	public sealed class Font : Object
	{
	}

	public class Material : Object
	{
	}

	public sealed class Mesh : Object
	{
	}

	public class Texture : Object
	{
	}

	/// <summary>A data asset: Resources.Load reads it from NAME.asset, a JSON object of its fields.</summary>
	public class ScriptableObject : Object
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
