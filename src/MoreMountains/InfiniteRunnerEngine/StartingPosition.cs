using UnityEngine;

namespace MoreMountains.InfiniteRunnerEngine
{
	/// <summary>
	/// Describes the starting position for a level
	/// </summary>
	public class StartingPosition : MonoBehaviour
	{
		
	}
}
