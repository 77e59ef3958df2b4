/*
 * Creates the fluency mock trial view on first request and logs each CreateView call; an existing
 * view is reused.
 */
using UnityEngine;
using EFMat;

namespace EFMatFluency
{
    public class EFMatFluencyMockTrialProvider : MockTrialProvider
    {
        protected override void CreateView()
        {
            Debug.Log("[EFMatFluencyMockTrialProvider] CreateView\n");
            if (View == null)
            {
                View = new EFMatFluencyMockTrialView();
            }
        }
    }
}
