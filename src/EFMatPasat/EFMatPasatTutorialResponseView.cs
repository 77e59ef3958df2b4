/*
 * Tutorial response view that, on a tap, records the button number and ends the response at once
 * through ResponseDone instead of the base tap handling.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ZENTANOR;
using TaskPattern;

namespace EFMatPasat
{
    public class EFMatPasatTutorialResponseView : GeneralTaskResponseView
    {
        protected override bool DoPresent()
        {
            var presentResult = base.DoPresent();
            Debug.Log("[EFMatPasatTutorialResponseView] DoPresent\n");

            return presentResult;
        }

        protected override void TappedButton(int index)
        {
            Debug.Log(String.Format("[EFMatPasatTutorialResponseView] TappedButton - index: {0}, ViewEventHandler: {1}\n", index.ToString(), ViewEventHandler));
            _selectedButtonNum = index;
            ResponseDone();
        }
    }
}
