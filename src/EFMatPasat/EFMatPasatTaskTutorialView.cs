/*
 * Tutorial view for the PASAT task that runs only the base present and returns false; its elements
 * and config types add nothing to the EFMat ones.
 */
using UnityEngine;
using ZENTANOR;
using BGC.Localization;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatTaskTutorialView : EFMatTaskTutorialView
    {
        EFMatPasatTaskTutorialViewElements _elements { get { return Elements as EFMatPasatTaskTutorialViewElements; } }

        EFMatPasatTaskTutorialViewConfig _config { get { return Config as EFMatPasatTaskTutorialViewConfig; } }

        protected override bool DoPresent()
        {
            base.DoPresent();
            return false;
        }
    }

    public class EFMatPasatTaskTutorialViewElements : EFMatTaskTutorialViewElements
    {
    }

    public class EFMatPasatTaskTutorialViewConfig : TaskPattern.ITaskViewConfig
    {
    }
}
