using UnityEngine;

namespace JALVOTIA
{
    /// <summary>
    /// The set of MURI styles that a style observer is handed on each change.
    /// </summary>
    public class MuriStylesSet : ScriptableObject
    {
    }
}
