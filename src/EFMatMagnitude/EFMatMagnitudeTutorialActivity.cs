/*
 * Tutorial activity whose play step logs a message and starts the tutorial view.
 */
using EFMat;
using UnityEngine;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeTutorialActivity : EFMatTutorialActivity
    {
        protected override void PlayTutorial()
        {
            Debug.Log("[EFMatMagnitudeTutorialActivity] PlayTutorial\n");
            
            _tutorialView.Play();
        }

    }
}
