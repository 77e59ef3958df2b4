/*
 * An empty view config for the practice feedback view.
 */
using UnityEngine;
using TaskPattern;


namespace EFMatMagnitude
{
    public class EFMatMagnitudeTaskPracticeFeedbackViewConfig : ITaskViewConfig
    {
        
    }
}
