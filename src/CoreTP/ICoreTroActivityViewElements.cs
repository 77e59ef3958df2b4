using UnityEngine;

namespace CoreTP
{
	/// <summary>
	/// Only the content container is required of an element set.
	/// </summary>
	public interface ICoreTroActivityViewElements
	{
		/// <summary>
		/// The container for the content of the activity.
		/// </summary>
		Transform Container { get; set; }
	}
}
