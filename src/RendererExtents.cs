/*
 * Computes world-space extents for an object hierarchy. One method merges renderer bounds into a
 * single box, and two methods sweep a transform list for the lowest or highest point per axis. The
 * methods share no state.
 */
using UnityEngine;

public class RendererExtents : BasicExtents
{
    //calculate the combined bounds for activeGO and its children
    static public Bounds GetHierarchyBounds( GameObject activeGO )
    {
		Bounds rendererBoundsHolder;
		Renderer[] rendererArray = activeGO.GetComponentsInChildren<Renderer>();
		// The starting box comes from the object's own renderer, or else the first child renderer,
		// so the merge never pulls in an unrelated point. With no renderers, the result is a
		// zero-size box at the object's position.
		if( activeGO.renderer )
			rendererBoundsHolder = activeGO.renderer.bounds;
		else if( rendererArray.Length > 0 )
        	rendererBoundsHolder = rendererArray[0].bounds;
		else
			rendererBoundsHolder = new Bounds( activeGO.transform.position, Vector3.zero );
		
		// GetComponentsInChildren also returns activeGO's own renderer, so the seed box is merged
		// with itself, which leaves it unchanged.
		foreach( Renderer render in rendererArray )
		{
			rendererBoundsHolder.Encapsulate( render.bounds );
		}
        return rendererBoundsHolder;
    }
	
	// find the smallest x/y/z in the hierarchy
	static public Vector3 GetMinMarkPosition( Vector3 referencePosition, Transform[] transformList )
	{
		// The reference position seeds the result, so an empty list returns it as given. Example:
		// a position x of 2 with extents x of 0.5 gives 1.5, which replaces a stored 3.
		Vector3 storedMark = referencePosition;
		foreach( Transform childTransform in transformList )
		{
			// A transform without a renderer keeps zero extents, so it contributes only its
			// position.
			Bounds rendererBoundsHolder = new Bounds( childTransform.position, Vector3.zero );
			if( childTransform.renderer )
				rendererBoundsHolder = childTransform.renderer.bounds;
			if( (childTransform.position.x - rendererBoundsHolder.extents.x) < storedMark.x )
				storedMark.x = childTransform.position.x - rendererBoundsHolder.extents.x;
			if( (childTransform.position.y - rendererBoundsHolder.extents.y) < storedMark.y )
				storedMark.y = childTransform.position.y - rendererBoundsHolder.extents.y;
			if( (childTransform.position.z - rendererBoundsHolder.extents.z) < storedMark.z )
				storedMark.z = childTransform.position.z - rendererBoundsHolder.extents.z;
		}
		return storedMark;
	}
	// find the largest x/y/z in the hierarchy
	static public Vector3 GetMaxMarkPosition( Vector3 referencePosition, Transform[] transformList )
	{
		// Each axis keeps the largest position plus extents, starting from the reference position.
		Vector3 storedMark = referencePosition;
		foreach( Transform childTransform in transformList )
		{
			Bounds rendererBoundsHolder = new Bounds( childTransform.position, Vector3.zero );
			if( childTransform.renderer )
				rendererBoundsHolder = childTransform.renderer.bounds;
			if( (childTransform.position.x + rendererBoundsHolder.extents.x) > storedMark.x )
				storedMark.x = childTransform.position.x + rendererBoundsHolder.extents.x;
			if( (childTransform.position.y + rendererBoundsHolder.extents.y) > storedMark.y )
				storedMark.y = childTransform.position.y + rendererBoundsHolder.extents.y;
			if( (childTransform.position.z + rendererBoundsHolder.extents.z) > storedMark.z )
				storedMark.z = childTransform.position.z + rendererBoundsHolder.extents.z;
		}
		return storedMark;
	}
}
