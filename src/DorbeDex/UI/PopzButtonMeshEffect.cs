using UnityEngine;

namespace DorbeDex.UI
{
    /// <summary>
    /// The mesh effect on a Popz button's images, as the HUD bar panels expose it.
    /// </summary>
    public class PopzButtonMeshEffect : MonoBehaviour
    {
    }
}
