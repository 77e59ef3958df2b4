/*
 * Tutorial activity for the fluency task that supplies a fluency-specific tutorial view and starts
 * the tutorial by playing that view.
 */
using UnityEngine;
using EFMat;

namespace EFMatFluency {
    public class EFMatFluencyTutorialActivity : EFMatTutorialActivity
    {
        protected override void PlayTutorial() {
            Debug.Log ("[EFMatFluencyTutorialActivity] PlayTutorial\n");
            _tutorialView.Play ();
        }
        
        protected override EFMatTutorialView CreateTutorialView()
        {
            return new EFMatFluencyTutorialView();
        }
    }
}
