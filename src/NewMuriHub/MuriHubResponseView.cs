/*
 * Shows the two answer buttons for a trial and reports taps. Presenting activates the container
 * and buttons and copies choiceA and choiceB into the labels. The A button reports index 0 and the
 * B button index 1 to the base view. Feedback only hides the buttons and completes at once through
 * the stored done callback.
 */
using NewMuri.Core;
using System;
using CoreTP;
using TaskPattern;
using UnityEngine;
using Cysharp.Threading.Tasks;

namespace NewMuriHub
{
public class MuriHubResponseView: GeneralTaskResponseView, ITaskTrialFeedback, IMuriHubResponderSource
{

    private MuriHubResponseViewElements _elements => Elements as MuriHubResponseViewElements;
    private MuriHubResponseViewConfig _config => Config as MuriHubResponseViewConfig;

    private CoreTimer _delayTimer;

    protected override bool DoPresent() {

        _elements.container.gameObject.SetActive( true );

        ShowButtons( true );

        _elements.itemA.buttonLabel.text = _config.itemConfig.choiceA;
        _elements.itemB.buttonLabel.text = _config.itemConfig.choiceB;

        return false;
    }

    protected override void AddListeners() {
        // Clearing first stops a repeated AddListeners from attaching a second handler, which
        // would report each tap twice.
        RemoveListeners();

        _elements.itemA.button.onClick.AddListener( delegate {
            TappedButton( 0 );
        } );

        _elements.itemB.button.onClick.AddListener( delegate {
            TappedButton( 1 );
        } );
    }

    protected override void RemoveListeners() {

        _elements.itemA.button.onClick.RemoveAllListeners();
        _elements.itemB.button.onClick.RemoveAllListeners();
    }

    private void ShowButtons(bool show) {
        _elements.itemA.container.gameObject.SetActive( show );
        _elements.itemB.container.gameObject.SetActive( show );
    }

    protected override void TappedButton( int index ) {
        Debug.Log( $"[MuriHubResponseView] TappedButton: {index}\n" );
        base.TappedButton( index );
    }

    public bool IsAStarterExample() {
        return true;
    }

    // Summary:
    // Delay timer
    private CoreTimer DelayTimer() {

        // Any running delay is cancelled before the timer is handed out, so at most one delay runs
        // on it.
        _delayTimer?.Cancel();
        if( _delayTimer == null )
            _delayTimer = new CoreTimer();
        return _delayTimer;
    }

    private void CancelDelayTimer() {
        _delayTimer?.Cancel();
    }


    // Summary:
    // Implement ITaskTrialFeedback protocol. Perform trial feedback, and mandatory call to done 
    public void PresentTrialFeedback( ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done ) {

        _feedbackDone = done;

        // Not awaited; DoNormalFeedback has no await, so it runs to completion and calls done
        // before PresentTrialFeedback returns.
        DoNormalFeedback( properties as MuriHubFeedbackProperties );

    }

    private async UniTaskVoid DoNormalFeedback( MuriHubFeedbackProperties properties) {

        ShowButtons( false );

        FeedbackDone();
    }


    private Action<ITaskTrialFeedback> _feedbackDone;
    private void FeedbackDone() {
        // The callback is cleared before it is invoked, so a second FeedbackDone call, including
        // one made from inside the callback, does nothing.
        var done = _feedbackDone;
        _feedbackDone = null;
        done?.Invoke( this );
    }
}
}
