/*
 * Decides whether a gesture may start by checking touches against a list of registered NGUI
 * widgets. When disabled, CanBegin lets every gesture begin. When enabled, it projects each
 * widget's bounds to screen space and allows the gesture only if a touch lands inside one, storing
 * that widget's GameObject as StartObject. Awake must run before AddWidget, because Awake creates
 * the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AreaGestureRecognizerDelegate : GestureRecognizerDelegate 
{
	private List<UIWidget> m_oWidgetAreas;

	public Camera m_NGUICamera;

	private bool m_bEnabled;

	private GameObject	m_StartObject;

	public bool Enabled
	{
		get { return m_bEnabled; }
		set { m_bEnabled = value; }
	}
	
	public GameObject StartObject
	{
		get { return m_StartObject; }
	}

    // Use this for initialization
    private void Awake () 
	{
		m_bEnabled = false;

		m_oWidgetAreas = new List<UIWidget>();
    }

	public void AddWidget( UIWidget widget )
	{
		if( widget != null )
		{
			m_oWidgetAreas.Add(widget);
		}
	}

	public void RemoveWidget( UIWidget widget )
	{
		m_oWidgetAreas.Remove(widget);
	}

	/// <summary>
	/// StartObject is cleared on every call, so it names a widget only after a successful check.
	/// Widgets are tested in the order they were added, and the first hit wins.
	/// </summary>
	public override bool CanBegin(Gesture gesture, FingerGestures.IFingerList touches)
	{
		m_StartObject = null;

		if (m_bEnabled) 
		{
			foreach( UIWidget oWidget in m_oWidgetAreas )
			{
				Bounds oBounds = NGUIMath.CalculateAbsoluteWidgetBounds( oWidget.transform );
				// Get the world points
				Vector3 mLeftPoint = oBounds.center;
				mLeftPoint.x -= oBounds.extents.x;
				mLeftPoint.y += oBounds.extents.y;
				Vector3 mRightPoint = oBounds.center;
				mRightPoint.x += oBounds.extents.x;
				mRightPoint.y -= oBounds.extents.y;

				// Convert the points to screen points
				Vector3 mScreenLeftPoint = m_NGUICamera.WorldToScreenPoint(mLeftPoint);
				Vector3 mRightPos = m_NGUICamera.WorldToScreenPoint(mRightPoint);


				Vector3 touchPos = Vector3.zero;
				for (int i = 0; i < touches.Count; ++i)
				{
					touchPos = touches[i].Position;

			        // Screen y grows upward, so the projected top-left corner has the larger y.
			        // Touches exactly on an edge count as inside.
			        if (touchPos.x >= mScreenLeftPoint.x && touchPos.x <= mRightPos.x && 
						touchPos.y <= mScreenLeftPoint.y && touchPos.y >= mRightPos.y )
					{
						m_StartObject = oWidget.gameObject;
						return true;
					}
				}
			}

			return false;
		}

		
		return true;
	}
	
}
