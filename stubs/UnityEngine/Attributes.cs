// Stand-in for the Unity engine (UnityEngine): script attributes (SerializeField, HideInInspector).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public sealed class HideInInspector : Attribute
	{
	}
}
