/*
 * A response item view with no behavior beyond the general task view it extends.
 */
using TaskPattern;
using UnityEngine;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeResponseItemView : GeneralTaskView
    {
        
    }
}
