/*
 * Runs the assessment's trials. NextTrial turns the algorithm's sequence index into a trial by
 * updating the item configurator, and returns null to end the task once the index passes the trial
 * list. It then gives both views fresh configs. EvaluateTrial scores the response, and
 * CreateTrialFeedbackProperties passes correctness and timeout on to the views.
 */
using TaskPattern;
using NewMuri.Core;
using CoreTP;

namespace NewMuriHub
{
// Summary:
// Concrete example of use of CoreTask. Shows propogation of trial to feedback properties.
public class MuriHubTask : CoreTask
{
    private MuriHubItemConfigurator _itemConfigurator => ItemConfigurator as MuriHubItemConfigurator;
    private MuriHubTaskConfig _taskConfig => Config as MuriHubTaskConfig;

    protected override void DoPretrial( ITaskTrial trial) {
        WaitForITI(trial);
    }

    private CoreTimer _itiTimer;

    private async void WaitForITI( ITaskTrial trial ) {
        if( _itiTimer == null )
            _itiTimer = new CoreTimer();
        await _itiTimer.StartDelay( _itemConfigurator.Trial.itiDurationSec );
        PretrialDone( trial );
    }

    protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput) {
        
        GeneralTaskResponseOutput responseOutput = ResponseOutput( trialOutput );
        // Cast to MuriHubResponderOutput so timedOut can be read; this needs the responder to
        // produce that type.
        var responderOutput = ResponderOutput( trialOutput ) as MuriHubResponderOutput;

        return new MuriHubTaskTrialResult()
        {
            isCorrect = IsCorrect(responseOutput.SelectedInt, responderOutput.timedOut),
            timedOut = responderOutput.timedOut
        };
    }

    private bool IsCorrect( int selectedValue, bool timedOut ) {

        // Summary:
        // If the task is "Timed Out", return "false".
        if(timedOut)
            return false;

        // Without a timeout, the dataset's evaluator decides, given the current trial and the
        // selected value.
        return _taskConfig.dataset.Evaluator.Evaluate( _itemConfigurator.TrialConfig, selectedValue );
    }


    protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult) {
        MuriHubTaskTrialResult result = trialResult as MuriHubTaskTrialResult;

        return new MuriHubFeedbackProperties()
        {
            isCorrect = result.isCorrect,
            isTimeout = result.timedOut,
            timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig
        };
    }

    protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue) {

        // Assumes the algorithm yields InfiniteSequenceAlgorithmValue. Its SequenceIndex is used
        // directly as the position in the trial list: with three trials, indexes 0 to 2 run and
        // index 3 ends the task.
        var configParams = new GeneralTaskItemConfiguratorParams()
        {
            trialIndex = ( (InfiniteSequenceAlgorithmValue)algorithmValue ).SequenceIndex,
            trialOutput = TrialOutput,
            trialResult = TrialResult,
        };

        _itemConfigurator.Update( configParams );

        if( _itemConfigurator.HasNoMoreTrials ) {
            return null;
        }

        // The same trial object is reused with new view configs; a view that is absent is skipped.
        currentTrial.ResponseView()?.SetConfig( NextResponseViewConfig() );
        currentTrial.StimulusView()?.SetConfig( NextStimulusViewConfig() );

        return currentTrial;
    }

    /// <summary>
    /// Both views receive the same MuriHubItemConfig instance from the item configurator.
    /// </summary>
    protected virtual MuriHubStimulusViewConfig NextStimulusViewConfig() {
        return new MuriHubStimulusViewConfig()  {
            itemConfig = _itemConfigurator.StimConfig,
            timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig
        };
    }

    protected virtual MuriHubResponseViewConfig NextResponseViewConfig() {

        return new MuriHubResponseViewConfig()  {
            itemConfig = _itemConfigurator.ResponseConfig,
            timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig
        };
    }

}
}
