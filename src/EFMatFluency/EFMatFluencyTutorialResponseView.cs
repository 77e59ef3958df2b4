/*
 * Tutorial response view in which one button tap ends the response: the tapped index is stored and
 * the response is completed at once, with logging on present.
 */
using UnityEngine;
using TaskPattern;
using UnityEngine.UI;
using TMPro;
using BGC.UI.Panel;
using BGC.UI.Effect;
using BGC.UI;
using Deb = BGC.Debugging.Logger;

namespace EFMatFluency
{
    public class EFMatFluencyTutorialResponseView : GeneralTaskResponseView
    {

        protected override bool DoPresent()
        {
            bool presentTakesTime = base.DoPresent();

            Debug.Log("[EFMatFluencyTutorialResponseView] DoPresent\n");

            return presentTakesTime;
        }

        protected override void TappedButton(int index)
        {
            Debug.Log($"[EFMatFluencyTutorialResponseView] TappedButton - index: {index.ToString()}, ViewEventHandler: {ViewEventHandler}\n");

            // The choice is stored before ResponseDone, so it is already set when the response
            // completes; no digit entry happens here.
            _selectedButtonNum = index;
            
            ResponseDone();
        }

    }

}
