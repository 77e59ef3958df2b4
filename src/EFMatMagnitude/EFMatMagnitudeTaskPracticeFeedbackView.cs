/*
 * A practice feedback view that adds nothing to the general task view.
 */
using UnityEngine;
using TaskPattern;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeTaskPracticeFeedbackView : GeneralTaskView
    {
        
    }
}
