using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.Serialization;

namespace MoreMountains.InfiniteRunnerEngine
{
	/// <summary>
	/// Add this component to an object to have it automatically reposition itself onto the ground
	/// </summary>
	public class RepositionOnStart2D : MonoBehaviour 
	{
		protected const float RaycastLength = 20f;
		/// the position to add to the final repositiong in world units
		[FormerlySerializedAs("PositionOffset")]
		[SerializeField] private Vector3 positionOffset;

		/// <summary>
		/// On OnEnable, we reposition ourselves
		/// </summary>
		protected virtual void OnEnable () 
		{
			Vector3 newPosition = transform.position;
			// Both rays start at the current position, go downward on the Ground layer only, and
			// reach RaycastLength (20) units.
			var leftDown = MMDebug.RayCast(newPosition, Vector2.down, RaycastLength, 1 << LayerMask.NameToLayer("Ground"), Color.gray, true);
			var rightDown = MMDebug.RayCast(newPosition, Vector2.down, RaycastLength, 1 << LayerMask.NameToLayer("Ground"), Color.gray, true);
			
            // With no ground hit the object keeps its position. With a hit it moves to the
            // collider's transform, not to the hit point.
            if (leftDown)			
            {
            	Reposition(leftDown.collider.transform.position);	
            }
            if (rightDown)
            {
            	Reposition(rightDown.collider.transform.position);	
            }        
		}

		/// <summary>
		/// Repositions the object
		/// </summary>
		/// <param name="repositionOrigin">Reposition origin.</param>
		protected virtual void Reposition(Vector3 repositionOrigin)
		{
			Vector3 newPosition;
			// The collider's pivot plus positionOffset, so a pivot (5,0,0) with offset (0,1,0)
			// gives (5,1,0).
			newPosition.x = repositionOrigin.x + positionOffset.x ;
			newPosition.y = repositionOrigin.y + positionOffset.y ;
			newPosition.z = repositionOrigin.z + positionOffset.z ;
			
			transform.position = newPosition;	
		}
	}
}
