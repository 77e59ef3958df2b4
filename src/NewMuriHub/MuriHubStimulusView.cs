/*
 * Shows the cue for a trial and handles its feedback. On present, it shows the probe image with
 * the cue's outline colour for stimDisplayTime seconds, hides them, then shows x in black. On a
 * timeout, feedback shows x in red for half a second before calling done; otherwise feedback hides
 * x and calls done at once. Both paths share one delay timer.
 */
using NewMuri.Core;
using System;
using UnityEngine;
using TaskPattern;
using Cysharp.Threading.Tasks;
using CoreTP;

namespace NewMuriHub
{
public class MuriHubStimulusView: GeneralTaskView, ITaskTrialFeedback
{
    private MuriHubStimulusViewElements _elements => Elements as MuriHubStimulusViewElements;
    private MuriHubStimulusViewConfig _config => Config as MuriHubStimulusViewConfig;

    protected override bool DoPresent() {

        Debug.Log( $"[MuriHubStimulusView] DoPresent\n" );

        _elements.container.gameObject.SetActive( true );

        // Cancels any delay left from the previous trial before the new sequence starts.
        CancelDelayTimer();
        StartPresentationSequence();

        return false;
    }

    protected override bool DoDismiss() {
        _elements.container.gameObject.SetActive( false );
        return false;
    }

    private async UniTaskVoid StartPresentationSequence() {

        ShowX( false );
        await ShowStims();

        ShowX( true );
        // Reset to black on every trial because timeout feedback turns x red, and the red would
        // otherwise carry into later trials.
        _elements.stimA.x.color = Color.black;
    }

    private async UniTask<bool> ShowStims() {

        Debug.Log( "ShowStims>>>\n" );

        _elements.stimA.container.gameObject.SetActive( true );
        _elements.stimA.image.gameObject.SetActive( true );
        _elements.stimA.outline.gameObject.SetActive( true );

        _elements.stimA.image.sprite = _config.itemConfig.image;
        _elements.stimA.outline.color = _config.itemConfig.outlineColor;

        await DelayTimer().StartDelay(_config.itemConfig.stimDisplayTime);

            Debug.Log( "should have cancelled?\n" );

        HideStims();

        return true;
    }

    private bool _skipNextHide;
    private void HideStims()
    {
        // Feedback sets _skipNextHide just before calling HideStims, so that call only clears the
        // flag and leaves image and outline as they are. The next call hides them.
        if (_skipNextHide)
        {
            _skipNextHide = false;
            return;
        }
        
        _skipNextHide = false;
        _elements.stimA.image?.gameObject.SetActive(false);
        _elements.stimA.outline?.gameObject.SetActive(false);
    }

    private void ShowX( bool show ) {
        _elements.stimA.x.gameObject.SetActive( show );
    }

    private CoreTimer DelayTimer() {

        _delayTimer?.Cancel();
        if( _delayTimer == null )
            _delayTimer = new CoreTimer();
        return _delayTimer;
    }

    private void CancelDelayTimer() {
        _delayTimer?.Cancel();
    }

    private CoreTimer _delayTimer;
    private CoreTimer _sequenceTimer;

    public void PresentTrialFeedback( ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done ) {

        Debug.Log( $"present feedback\n" );

        _skipNextHide = true;
        _feedbackDone = done;

        CancelDelayTimer();

        // Any other properties type leaves feedbackProperties null.
        MuriHubFeedbackProperties feedbackProperties = properties as MuriHubFeedbackProperties;

        if( feedbackProperties.isTimeout ) {
            DoTimeoutFeedback( feedbackProperties );
            return;
        }

        DoNormalFeedback( feedbackProperties );

    }

    private void DoNormalFeedback(MuriHubFeedbackProperties feedbackProperties) {
        HideStims();

        // Normal feedback hides x and finishes immediately, with no delay.
        ShowX( false );
        FeedbackDone();
    }

    private async UniTaskVoid DoTimeoutFeedback( MuriHubFeedbackProperties feedbackProperties) {

        HideStims();

        ShowX( true );

        _elements.stimA.x.color = Color.red;

        // DelayTimer cancels whatever is still running on the shared timer, including the stimulus
        // display delay, before starting this 0.5 second wait.
        await DelayTimer().StartDelay( 0.5f );

        FeedbackDone();
    }

    private Action<ITaskTrialFeedback> _feedbackDone;

    private Action<ITaskTrialFeedback> _timeoutFeedbackDone;
    private void FeedbackDone() {
        // Cleared before invoking, so done runs at most once per feedback.
        var done = _feedbackDone;
        _feedbackDone = null;
        done?.Invoke( this );
    }
}
}
