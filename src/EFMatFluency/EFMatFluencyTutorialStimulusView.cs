/*
 * Tutorial stimulus view that adds nothing to the general task view's behaviour.
 */
using UnityEngine;
using TaskPattern;
using BGC.UI.Panel;
using Deb = BGC.Debugging.Logger;

namespace EFMatFluency
{
    public class EFMatFluencyTutorialStimulusView : GeneralTaskView
    {
    }
}
