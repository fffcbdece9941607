// Stand-in for the Unity engine (UnityEngine): Bounds.
using System;

namespace UnityEngine
{
	public struct Bounds
	{
		Vector3 m_center;
		Vector3 m_extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			m_center = center;
			m_extents = size * 0.5f;
		}

		/// <summary>
		/// Read-only in this stub; Unity's Bounds also lets center and extents be set.
		/// </summary>
		public Vector3 center { get { return m_center; } }
		public Vector3 extents { get { return m_extents; } }

		public void Encapsulate(Bounds bounds)
		{
			Vector3 lo = m_center - m_extents, hi = m_center + m_extents;
			Vector3 blo = bounds.m_center - bounds.m_extents, bhi = bounds.m_center + bounds.m_extents;
			lo = new Vector3(Math.Min(lo.x, blo.x), Math.Min(lo.y, blo.y), Math.Min(lo.z, blo.z));
			hi = new Vector3(Math.Max(hi.x, bhi.x), Math.Max(hi.y, bhi.y), Math.Max(hi.z, bhi.z));
			m_center = (lo + hi) * 0.5f;
			m_extents = (hi - lo) * 0.5f;
		}
	}
}
