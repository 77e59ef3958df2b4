/*
 * UFO tutorial intro that creates the magnitude tutorial activity and configures it with the intro
 * config's view elements. Configuration is skipped while no activity exists.
 */
using EFMat;
using UnityEngine;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeUFOTutorialActivityIntro : EFMatUFOTutorialActivityIntro
    {
        protected override EFMatTroActivity CreateActivity()
        {
            Debug.Log("[EFMatMagnitudeUFOTutorialActivityIntro] CreateActivity\n");
            return new NewEFMatMagnitudeTutorialActivity();
        }

        protected override void ConfigureActivity()
        {
            Activity?.Configure(new NewEFMatTutorialActivityConfig
            {
                activityViewElements = _config.activityViewElements
            });
        }
    }

}
