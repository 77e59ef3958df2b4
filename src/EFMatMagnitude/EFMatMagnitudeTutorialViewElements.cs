/*
 * Tutorial view elements that add the magnitude stimulus view's scene references.
 */
using EFMat;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeTutorialViewElements : EFMatTutorialViewElements
    {
        public EFMatMagnitudeStimulusViewElements stimulusViewElements;
    }
}
