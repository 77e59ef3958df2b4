/*
 * Top-level task view that only shows or hides its container. Its trial lifecycle callbacks do
 * nothing. It completes feedback immediately, so it never holds up the next step of the trial.
 */
using TaskPattern;
using System;
using UnityEngine;
using EFMat;
using Cysharp.Threading.Tasks;
using CoreTP;
using NewMuri.Core;

namespace NewMuriHub
{
public class MuriHubTaskView: GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
{
    private MuriHubTaskViewElements _elements => Elements as MuriHubTaskViewElements;
    private MuriHubTaskViewConfig _config => Config as MuriHubTaskViewConfig;

    protected override bool DoPresent() {
        _elements.container.gameObject.SetActive( true );
        return false;
    }

    protected override bool DoDismiss() {
        _elements.container.gameObject.SetActive( false );
        return false;
    }


    public void TrialWillRun( ITaskTrial trial ) {

    }

    public void TrialDidRun( ITaskTrial trial ) {

    }


    public void PresentTrialFeedback( ITaskTrialFeedbackProperties properties, System.Action<ITaskTrialFeedback> done ) {

        //  Note: MuriHubTaskView doesn't need to present trial feedback so we just call done(this) here.
        done?.Invoke( this );
    }
}
}
