/*
 * Settable MonoBehaviour that serves as the default tap element.
 */
using UnityEngine.EventSystems;

namespace CoreTP
{
	public interface ICoreDefaultTapElementSource
	{
		UnityEngine.MonoBehaviour DefaultTapElement { get; set; }
	}
}
