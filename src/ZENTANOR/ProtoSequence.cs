using UnityEngine;

namespace ZENTANOR
{
    /// <summary>
    /// A sequence of a scene's camera moves, as the scene holds it. Nothing plays one here.
    /// </summary>
    public class ProtoSequence : MonoBehaviour
    {
    }
}
