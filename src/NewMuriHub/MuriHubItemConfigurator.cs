/*
 * Turns a trial index into the display settings for that trial. Configure must run first, storing
 * the dataset and stimulus set and creating the single MuriHubItemConfig. Each Update then picks
 * the trial, fills image, outline colour and timing, and sets the button labels. StimConfig and
 * ResponseConfig return that same object, which is rewritten on every Update.
 */
using TaskPattern;

namespace NewMuriHub
{
// Summary:
// Concrete example of a item configurator
public class MuriHubItemConfigurator : ITaskItemConfigurator
{
    private MuriHubItemConfiguratorConfig _config;
    private MuriHubDatasetItem _trial;
    private MuriHubItemConfig _stim;
    public MuriHubDatasetItem Trial => _trial;

    public virtual ITaskItemConfigurator Configure( ITaskItemConfiguratorConfig config ) {
        _config = config as MuriHubItemConfiguratorConfig;
        CreateStimRespItemConfigs();
        return this;
    }

    protected virtual void CreateStimRespItemConfigs() {
        // Only the first Configure creates the item config, so configuring again keeps the same
        // object.
        if(_stim == null)
            _stim = new MuriHubItemConfig();
    }

    public virtual void Update( GeneralTaskItemConfiguratorParams configParams ) {

        // An out-of-range index clears the trial, so HasNoMoreTrials reports true; the previous
        // trial's display values stay in place.
        if(!SetTrial( configParams.trialIndex ))
            return;

        SetStim();
        SetResponses();
    }

    public bool HasNoMoreTrials {
        get {
            return _trial == null;
        }
    }
    public MuriHubItemConfig StimConfig {
        get {
            return _stim;
        }
    }
    public MuriHubItemConfig ResponseConfig {
        get {
            return _stim;
        }
    }
    public MuriHubDatasetItem TrialConfig {
        get {
            return _trial;
        }
    }

    protected virtual bool SetTrial( int trialIndex ) {

        MuriHubDataset dataset = _config.dataset;
        if( trialIndex < 0 || trialIndex >= dataset.Trials.Count ) {
            _trial = null;
            return false;
        }

        _trial = dataset.Trials[trialIndex];
        return true;
    }

    protected virtual void SetStim() {
        _stim.outlineColor = _config.stimulusSet.GetCueColor(_trial.cue);
        _stim.image = _config.stimulusSet.GetProbe( _trial.probe );

        _stim.stimDisplayTime = _trial.stimDisplayTime;
        _stim.trialTimoutTime = _trial.trialTimoutTime;
    }

    protected virtual void SetResponses() {
        // Example: correctResponse 0 gives both buttons the "NA" label. Any other value, including
        // a negative one, gives non_match on A and match on B.
        _stim.isNoResponse = _trial.correctResponse == 0;

        if( _stim.isNoResponse ) {

            _stim.choiceA = _config.stimulusSet.GetRespTypeLabel( "NA" );
            _stim.choiceB = _config.stimulusSet.GetRespTypeLabel( "NA" );
            return;
        }

        _stim.choiceA = _config.stimulusSet.GetRespTypeLabel( "non_match" );
        _stim.choiceB = _config.stimulusSet.GetRespTypeLabel( "match" );

    }

}
}
