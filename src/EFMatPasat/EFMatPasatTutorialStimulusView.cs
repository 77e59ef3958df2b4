/*
 * Plain general task view with no PASAT-specific behaviour.
 */
using UnityEngine;
using ZENTANOR;
using BGC.Audio;
using BGC.Localization;
using TaskPattern;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatTutorialStimulusView : GeneralTaskView
    {
    }
}
