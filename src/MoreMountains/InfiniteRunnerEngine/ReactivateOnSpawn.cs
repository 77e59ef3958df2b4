using UnityEngine;
using UnityEngine.Serialization;

namespace MoreMountains.InfiniteRunnerEngine
{
	/// <summary>
	/// A simple script meant to reactivate itself when spawned
	/// </summary>
	public class ReactivateOnSpawn : MonoBehaviour 
	{
		/// whether or not this object should be reactivated on spawn
		[FormerlySerializedAs("ShouldReactivate")]
		[SerializeField] private bool shouldReactivate = true;
		
		/// <summary>
		/// On init, we reactivate our object if this is set to true
		/// </summary>
		public virtual void Reactivate()
		{
			// Only ever activates the object. When false, its active state is left as it is.
			if (shouldReactivate)
			{
				gameObject.SetActive (true);
			}
		}
	}
}
