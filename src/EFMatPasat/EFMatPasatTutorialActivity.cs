/*
 * Tutorial activity that creates the PASAT tutorial view and plays it directly when the tutorial
 * starts.
 */
using UnityEngine;
using CoroutineExtensions;
using ZENTANOR;
using BGC.Core;
using TaskPattern;
using EFMat;
using BGC.Scoring;

namespace EFMatPasat
{
    public class EFMatPasatTutorialActivity :EFMatTutorialActivity
    {
        protected override void PlayTutorial()
        {
            Debug.Log("[EFMatPasatTutorialActivity] PlayTutorial\n");
            _tutorialView.Play();
        }

        protected override EFMatTutorialView CreateTutorialView()
        {
            return new EFMatPasatTutorialView();
        }
    }
}
