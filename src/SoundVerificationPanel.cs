/*
 * Plays a test sound at a chosen level, frequency and channel against the current calibration,
 * through the pod when it connects and through the plain stream player otherwise. Awake builds one
 * reusable stimulus and fills the dropdowns. FocusAcquired resets the controls and tries the pod
 * only when an audiometric profile exists; usingPod then picks attenuation playback and enables
 * the oscillator offset field. The play button, PlaybackEnded and Update share the status field.
 * Update also sends a typed oscillator offset after two quiet seconds, and the save and clear
 * buttons change the calibration source shown.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BGC.Audio;
using BGC.Audio.Audiometry;
using BGC.Audio.Filters;
using BGC.UI.Dialogs;
using Stimuli;
using Stimuli.CustomCalibration;
using Stimuli.Pod;
using UnityEngine;
using UnityEngine.UI;

using BGC.Utility;

using Tone = BGC.Audio.Calibration.Tone;

/// <summary>
/// Panel that lets the user play back sound stimuli using their current calibration.
/// 
/// This differs from the Testing Scene Panel in that it doesn't require a Task/TaskInstance.
/// </summary>
public class SoundVerificationPanel : SubFrame
{
    [Header("Engine References")]
    [SerializeField] private PodAwareClipPlayer         clipPlayer;

    [Header("Sound Verification Panel UI")]
    [SerializeField] private Slider                     levelSlider;
    [SerializeField] private Dropdown                   stimTypeDropdown;
    [SerializeField] private Dropdown                   stimFrequencyDropdown;
    [SerializeField] private Dropdown                   stimChannelDropdown;
    [SerializeField] private Text                       calibrationSourceText;
    [SerializeField] private Button                     playButton;
    [SerializeField] private Button                     saveCalibrationButton;
    [SerializeField] private Button                     clearCalibrationButton;
    [SerializeField] private Text                       recommendedLimitText;
    [SerializeField] private Text                       pureToneCeilingText;
    [SerializeField] private GameObject                 pleaseWaitPanel;
    /// <summary>
    /// Entry for the pod's sine frequency calibration offset. Its parent object is what gets shown
    /// or hidden, and edits take effect only while the pod is in use.
    /// </summary>
    [SerializeField] private InputField                 oscillatorFrequencyAdjustementField;

    //

    private enum PlaybackStatus
    {
        None,
        Playing,
        Ending,
        MAX
    }

    /// <summary>
    /// Number of tones in the frequency dropdown. Each dropdown index is cast straight to Tone, so
    /// the list order must follow the Tone values.
    /// </summary>
    private const int       TONE_COUNT = 17;
    /// <summary>
    /// Number of calibration sets offered as stimulus types. The type dropdown index is cast
    /// directly to CalibrationSet, and the Oscillator entry comes after them.
    /// </summary>
    private const int       CALIBRATION_SET_COUNT = 3;
    /// <summary>
    /// Attenuation given to the side that must stay silent when only one ear plays through the pod.
    /// </summary>
    private const double    SILENT_CHANNEL_ATTENUATION = 159.9;
    /// <summary>
    /// Bounds for the typed oscillator offset. For example, 300 becomes 127 and -200 becomes -127.
    /// </summary>
    private const int       SINE_CAL_OFFSET_MIN = -127;
    private const int       SINE_CAL_OFFSET_MAX = 127;

    /// <summary>
    /// The Oscillator entry is appended after the calibration sets, at index CALIBRATION_SET_COUNT.
    /// </summary>
    private bool IsOscillatorSelected => stimTypeDropdown.value == CALIBRATION_SET_COUNT;

    //

    private VerificationStimulus    verificationStim;
    /// <summary>
    /// Sound built once from verificationStim. The stimulus fields are updated before each
    /// BuildStream call on it, so one object serves every playback.
    /// </summary>
    private SoundBase               calibrationSound;
    /// <summary>
    /// True only after HandlePodInit connects to the pod. It is reset to false each time the panel
    /// gains focus.
    /// </summary>
    private bool                    usingPod;
    /// <summary>
    /// Playback state shared by PlayButtonClicked, PlaybackEnded and Update.
    /// </summary>
    private PlaybackStatus          status;

    /// <summary>
    /// Epoch time in milliseconds at which the pending oscillator offset should be sent. A value of
    /// 0 means nothing is scheduled.
    /// </summary>
    private double                  oscillatorFrequencyAdjustementApplyTime;
    /// <summary>
    /// Pending offset. int.MaxValue means no value is pending; the clamped range of -127 to 127 can
    /// never produce it.
    /// </summary>
    private int                     oscillatorFrequencyAdjustementApplyValue = int.MaxValue;
    /// <summary>
    /// Stays true while an adjustment is being sent, so later Update calls don't start a second,
    /// overlapping send.
    /// </summary>
    private bool                    oscillatorFrequencyAdjustementIsActive;

    private PlatformStringInLineLocalizable     platformStringInLineLocalizable;

    private GameObject                          oscillatorFrequencyAdjustementParent => oscillatorFrequencyAdjustementField.gameObject.transform.parent.gameObject;

    private void Awake()
    {
        platformStringInLineLocalizable = new PlatformStringInLineLocalizable();
        //
        PlatformLocalizationSettings.OnLocalizationUpdated += UpdateLocalizedElements;
        //
        verificationStim = new VerificationStimulus()
        {
            ApplyToTargetInterval = true,
            TransformCollection = new Stimuli.Transforms.TransformCollection()
            {
                Transforms = new List<Stimuli.Transforms.TransformBase>()
            }
        };
        calibrationSound = verificationStim.ConstructSound();

        playButton.onClick.AddListener(PlayButtonClicked);
        saveCalibrationButton.onClick.AddListener(SaveCalibrationButtonPressed);
        clearCalibrationButton.onClick.AddListener(ClearCalibrationButtonPressed);

        RefreshDropdowns();

        // The listener is added after this assignment, so setting the first value doesn't call
        // OnStimTypeChanged.
        stimTypeDropdown.value = 0;
        stimTypeDropdown.onValueChanged.AddListener(OnStimTypeChanged);

        List<string> toneList = new();
        // Walks the Tone values 0 through 16, so each dropdown index equals its Tone value.
        for (Tone tone = (Tone)0; (int)tone < TONE_COUNT; ++tone)
        {
            toneList.Add(Calibration.GetToneName(tone));
        }

        stimFrequencyDropdown.ClearOptions();
        stimFrequencyDropdown.AddOptions(toneList);
        stimFrequencyDropdown.value = 2;        // 1kHz
        stimFrequencyDropdown.RefreshShownValue();

        // The offset field stays hidden until the pod connects and Oscillator is selected.
        oscillatorFrequencyAdjustementParent.SetActive(false);
        oscillatorFrequencyAdjustementField.onValueChanged.AddListener(OnOscillatorFrequencyAdjustmentChanged);
    }

    /// <summary>
    /// Restores the default selections and level each time the panel gains focus, then registers
    /// PlaybackEnded. FocusLost removes it again.
    /// </summary>
    public override void FocusAcquired() 
    {
        // reset dropdowns
        stimTypeDropdown.value = 0;
        stimTypeDropdown.RefreshShownValue();
        stimFrequencyDropdown.interactable = true;
        stimFrequencyDropdown.value = 2;
        stimFrequencyDropdown.RefreshShownValue();
        stimChannelDropdown.value = 2;          // bilateral
        stimChannelDropdown.RefreshShownValue();
        // reset level to 50%
        levelSlider.value = 50f;
        // reset playback status
        status = PlaybackStatus.None;
        playButton.GetComponentInChildren<Text>().text = platformStringInLineLocalizable.TryGetLocalizedText(out var result, "play") ? result : "Play";
        // add playback delegates
        clipPlayer.playbackEndedNotifier += PlaybackEnded;

        // Pod latency is ignored while this panel has focus; FocusLost sets it back to false.
        clipPlayer.IgnorePodLatency = true;
        usingPod = false;

        // attempt pod connection only if there is an active audiometric calibration in use
        if (AudiometricCalibration.HasCalibrationProfile())
        {
            // HandlePodInit runs without being awaited, so the calibration source controls are set
            // up only once the connection attempt ends.
            HandlePodInit();
        }
        else
        {
            UpdateCalibrationSource();
        }
    }

    public override void FocusLost() 
    {
        // Clears the player and detaches the end callback, so a sound ending later can't change
        // this panel's status.
        clipPlayer.Clear();
        clipPlayer.playbackEndedNotifier -= PlaybackEnded;
        clipPlayer.IgnorePodLatency = false;
        status = PlaybackStatus.None;
    }

    // connects to pod and handles the result
    private async void HandlePodInit()
    {
        // The wait panel covers the UI while the connection is attempted and is hidden again after
        // either outcome.
        pleaseWaitPanel.SetActive(true);

        PodManager.InitializeResult initResult = await ConnectToPod();

        if (initResult == PodManager.InitializeResult.Success)
        {
            // With a pod, the calibration source, the limits and the save and clear buttons are
            // hidden, since playback then goes through pod attenuation.
            usingPod = true;
            calibrationSourceText.transform.parent.gameObject.SetActive(false);
            recommendedLimitText.transform.parent.gameObject.SetActive(false);
            clearCalibrationButton.gameObject.SetActive(false);
            saveCalibrationButton.gameObject.SetActive(false);

            oscillatorFrequencyAdjustementParent.SetActive(IsOscillatorSelected);
            // Shows the pod's current offset without firing
            // OnOscillatorFrequencyAdjustmentChanged, so no adjustment gets scheduled.
            oscillatorFrequencyAdjustementField.SetTextWithoutNotify($"{PodManager.GetValue(PodKey.SineFreqCal)}");
        }
        else
        {
            // pod failed to initialize, show error and let the user select settings manually
            var message = PodManager.InitializeResultDescription(initResult);
            ModalDialog.ShowSimpleModal(ModalDialog.Mode.OKOnly, platformStringInLineLocalizable.TryGetLocalizedText(out var result, "pod-error") ? result : "Pod Error", message, null);

            UpdateCalibrationSource();
            oscillatorFrequencyAdjustementParent.SetActive(false);
        }

        pleaseWaitPanel.SetActive(false);
    }

    private async Task<PodManager.InitializeResult> ConnectToPod()
    {
        // An already initialized pod reports success at once, so gaining focus again does not
        // reconnect.
        if (PodManager.Initialized)
        {
            // already initialized, nothing to do
            return PodManager.InitializeResult.Success;
        }

        return await PodManager.Initialize();
    }

    private void UpdateCalibrationSource()
    {
        // Shows again the controls that a pod connection hides, then fills in the source and the
        // limit texts.
        calibrationSourceText.transform.parent.gameObject.SetActive(true);
        recommendedLimitText.transform.parent.gameObject.SetActive(true);
        clearCalibrationButton.gameObject.SetActive(true);
        saveCalibrationButton.gameObject.SetActive(true);

        var calibrationSource = Calibration.GetSourceForVerificationPanel();
        RefreshCalibrationSource(calibrationSource);

        (var limit, var pureToneCeiling) = Calibration.GetLimitRecommendations(calibrationSource);
        recommendedLimitText.text = $"{limit:0.##} dB";
        pureToneCeilingText.text = $"{pureToneCeiling:0.##} dB";
        // Values below 90 dB show in red. For example, a limit of 85 dB is red and 90 dB is black.
        recommendedLimitText.color = limit >= 90 ? Color.black : Color.red;
        pureToneCeilingText.color = pureToneCeiling >= 90 ? Color.black : Color.red;
    }

    // Playback ======================================================

    private async void PlayButtonClicked()
    {
        var localizedStringValue = "";
        // While playing, the button stops the sound; otherwise it starts one. The button is
        // disabled across each await, so repeated clicks can't overlap.
        if (status == PlaybackStatus.Playing)
        {
            // stop playback
            localizedStringValue = platformStringInLineLocalizable.TryGetLocalizedText(out localizedStringValue, "stopping") ? localizedStringValue : "Stopping";
            playButton.GetComponentInChildren<Text>().text = localizedStringValue + "...";
            playButton.interactable = false;
            await clipPlayer.StopAsync();
            status = PlaybackStatus.None;
            playButton.GetComponentInChildren<Text>().text = platformStringInLineLocalizable.TryGetLocalizedText(out localizedStringValue, "play") ? localizedStringValue : "Play";
            playButton.interactable = true;
        }
        else
        {
            // start playback
            localizedStringValue = platformStringInLineLocalizable.TryGetLocalizedText(out localizedStringValue, "playing") ? localizedStringValue : "Playing";
            playButton.GetComponentInChildren<Text>().text = localizedStringValue + "...";
            playButton.interactable = false;

            if (IsOscillatorSelected)
            {
                // Oscillator playback bypasses verificationStim and takes the frequency, channel
                // and level straight from the controls.
                await clipPlayer.PlayOscillatorStimulusAsync(GetOscillatorPresentation());
            }
            else
            {
                // Dropdown indices are cast straight to enums, so the option order must match
                // CalibrationSet, Tone and AudioChannel.
                verificationStim.UsePod = usingPod;
                verificationStim.StimulusLevel = levelSlider.value;
                verificationStim.StimulusType = (AudiometricCalibration.CalibrationSet)stimTypeDropdown.value;
                verificationStim.StimulusFrequency = (Tone)stimFrequencyDropdown.value;
                verificationStim.PresentationChannel = (AudioChannel)stimChannelDropdown.value;
                verificationStim.CalibrationSource = Calibration.Source.ActiveProfile;

                var stim = calibrationSound.BuildStream(true);

                if (usingPod)
                {
                    // calculate the levels for each side

                    double attLeft, attRight;

                    // Bilateral gets a separate estimate for each ear. A single side gets its own
                    // estimate, and the other side gets the silent value: Left gives attLeft from
                    // the estimate and attRight 159.9.
                    if (verificationStim.PresentationChannel == AudioChannel.Bilateral)
                    {
                        attLeft = AudiometricCalibration.EstimateAttenuation(AudiometricCalibration.Source.Active, verificationStim.StimulusType, Calibration.GetFrequency(verificationStim.StimulusFrequency), verificationStim.StimulusLevel, AudioChannel.Left);
                        attRight = AudiometricCalibration.EstimateAttenuation(AudiometricCalibration.Source.Active, verificationStim.StimulusType, Calibration.GetFrequency(verificationStim.StimulusFrequency), verificationStim.StimulusLevel, AudioChannel.Right);
                    }
                    else
                    {
                        var attenuation = AudiometricCalibration.EstimateAttenuation(AudiometricCalibration.Source.Active, verificationStim.StimulusType, Calibration.GetFrequency(verificationStim.StimulusFrequency), verificationStim.StimulusLevel, verificationStim.PresentationChannel);
                        if (verificationStim.PresentationChannel == AudioChannel.Left)
                        {
                            attLeft = attenuation;
                            attRight = SILENT_CHANNEL_ATTENUATION;
                        }
                        else
                        {
                            attLeft = SILENT_CHANNEL_ATTENUATION;
                            attRight = attenuation;
                        }
                    }

                    await clipPlayer.PlayStreamWithAttenuationAsync(stim, attLeft, attRight, false);
                }
                else
                {
                    await clipPlayer.PlayStreamAsync(stim, false);
                }
            }

            // done
            status = PlaybackStatus.Playing;
            playButton.GetComponentInChildren<Text>().text = platformStringInLineLocalizable.TryGetLocalizedText(out localizedStringValue, "stop") ? localizedStringValue : "Stop";
            playButton.interactable = true;
        }
    }

    // called from the clip player when playback ended
    public void PlaybackEnded()
    {
        // Only flags the end, since the clip player calls this. Update resets the status and the
        // button label on its next run.
        status = PlaybackStatus.Ending;
    }

    private OscillatorPresentation GetOscillatorPresentation()
    {
        // The selected tone plays for 30 000 ms on the chosen channel at the slider level.
        return new OscillatorPresentation.Builder(Calibration.GetFrequency((Tone)stimFrequencyDropdown.value))
                                         .DurationMS(30 * 1000)
                                         .LevelSPL((AudioChannel)stimChannelDropdown.value, levelSlider.value)
                                         .Build();
    }

    // =============================================================

    private void Update()
    {
        switch (status)
        {
            case PlaybackStatus.None:
            case PlaybackStatus.Playing:
                break;
            // Ending goes back to None and the Play label is restored, so a sound that finishes by
            // itself leaves the button ready to play again.
            case PlaybackStatus.Ending:
                status = PlaybackStatus.None;
                {
                    string result = platformStringInLineLocalizable.TryGetLocalizedText(out result, "play") ? result : "Play";
                    playButton.GetComponentInChildren<Text>().text = result;
                }
                break;
            default:
                Debug.LogError($"Unexpected PlaybackStatus: {status}");
                break;
        }

        // Runs every frame, but the method returns at once unless a scheduled offset is due.
        ApplyOscillatorFrequencyAdjustment();
    }

    // saves the calibration results
    private void SaveCalibrationButtonPressed()
    {
        // After the results are pushed, the source is read again so the labels and buttons match
        // the new state.
        Calibration.PushCalibrationResults();
        UpdateCalibrationSource();
    }

    // clears the current calibration, asking first when it is the active profile
    private void ClearCalibrationButtonPressed()
    {
        var source = Calibration.GetSourceForVerificationPanel();
        switch (source)
        {
            // Deleting the active profile asks for confirmation first; unsaved calibration results
            // are dropped at once.
            case Calibration.Source.ActiveProfile:
                {
                    ModalDialog.ShowSimpleModal(ModalDialog.Mode.OKCancel,
                                platformStringInLineLocalizable.TryGetLocalizedText(out var header, "delete-calibration-header") ? header : "Delete Calibration",
                                platformStringInLineLocalizable.TryGetLocalizedText(out var message, "delete-calibration-body") ? message : "Are you sure you want to delete your current Calibration Profile? This cannot be undone.",
                                response =>
                                {
                                    switch (response)
                                    {
                                        case ModalDialog.Response.OK:
                                            ClearCalibration(Calibration.Source.ActiveProfile);
                                            break;
                                        case ModalDialog.Response.Cancel:
                                            break;
                                        default:
                                            Debug.LogError($"Unexpected ModalDialog.Response: {response}");
                                            break;
                                    }
                                });
                }
                break;
            case Calibration.Source.CalibrationResults:
                ClearCalibration(Calibration.Source.CalibrationResults);
                break;
            case Calibration.Source.Default:
            default:
                Debug.LogError($"Unexpected Calibration.Source: {Calibration.GetSourceForVerificationPanel()}");
                break;
        }
    }

    private void ClearCalibration(Calibration.Source source)
    {
        // Both clear paths end here and refresh the source display after dropping the results.
        Calibration.DropCalibrationResults(source);
        UpdateCalibrationSource();
    }

    // if Tone Pip is selected, the dropdown is made non-interactable since we ignore the frequency dropdown
    private void OnStimTypeChanged(int value)
    {
        stimFrequencyDropdown.interactable = value != 2;
        // The offset field is visible only when the pod is connected and the Oscillator entry is
        // chosen.
        oscillatorFrequencyAdjustementParent.SetActive(usingPod && IsOscillatorSelected);
    }

    // sets the oscillator adjustement value which is applied in 2 seconds if there are no further changes
    private void OnOscillatorFrequencyAdjustmentChanged(string value)
    {
        if (!usingPod)
        {
            return;
        }

        // Surrounding spaces are trimmed so that " 12 " still parses.
        value = value.Trim();

        // Blank or non-numeric text leaves any value already scheduled unchanged.
        if (string.IsNullOrEmpty(value) || !int.TryParse(value, out var parsed))
        {
            return;
        }

        parsed = System.Math.Clamp(parsed, SINE_CAL_OFFSET_MIN, SINE_CAL_OFFSET_MAX);

        // Each valid edit moves the apply time 2000 ms ahead. Typing 1, then 12, then 120 sends
        // only 120, two seconds after the last keystroke.
        oscillatorFrequencyAdjustementApplyTime = Epoch.Time + 2000;
        oscillatorFrequencyAdjustementApplyValue = parsed;
    }

    // applies the frequency adjustement hack
    // this sends the new calibration offset and quickly toggles the oscillator from the selected frequency to a slightly off one and back
    private async void ApplyOscillatorFrequencyAdjustment()
    {
        // Returns when an adjustment is already running, when nothing is pending, or when the due
        // time has not come yet.
        if (oscillatorFrequencyAdjustementIsActive || oscillatorFrequencyAdjustementApplyValue == int.MaxValue || oscillatorFrequencyAdjustementApplyTime == 0 || Epoch.Time < oscillatorFrequencyAdjustementApplyTime)
        {
            return;
        }

        // The pending value is taken and the schedule cleared before any await, so the next
        // frame's check won't send it again.
        var adjustment = oscillatorFrequencyAdjustementApplyValue;

        oscillatorFrequencyAdjustementApplyTime = 0;
        oscillatorFrequencyAdjustementApplyValue = int.MaxValue;
        
        oscillatorFrequencyAdjustementIsActive = true;

        // Writes the clamped value back to the field without notifying. A typed 300 shows as 127.
        oscillatorFrequencyAdjustementField.SetTextWithoutNotify(adjustment.ToString());

        var currentFrequency = PodManager.GetValue(PodKey.SineFreq);
        var leftMuted = PodManager.GetValue(PodKey.LeftMute);
        var rightMuted = PodManager.GetValue(PodKey.RightMute);

        // If either side was audible, both are muted while the frequency is toggled.
        if (leftMuted == 0 || rightMuted == 0)
        {
            await PodManager.SetMuteStateAsync(AudioChannel.Bilateral, true);
        }

        // Three separate batches follow, each awaited before the next: the new offset, then the
        // frequency raised by 100, then the original frequency.
        var batch = PodManager.CreateBatchUpdater();
        batch.Add(PodKey.SineFreqCal, adjustment);
        await batch.Send();

        batch = PodManager.CreateBatchUpdater();
        batch.Add(PodKey.SineFreq, currentFrequency + 100);
        await batch.Send();

        batch = PodManager.CreateBatchUpdater();
        batch.Add(PodKey.SineFreq, currentFrequency);
        await batch.Send();

        // Unmutes only the sides that were audible before. Left alone unmuted gives Left, right
        // alone gives Right, and both give Bilateral.
        if (leftMuted == 0 || rightMuted == 0)
        {
            var channel = AudioChannel.Bilateral;
            if (leftMuted == 0 && rightMuted != 0)
            {
                channel = AudioChannel.Left;
            }
            else if (rightMuted == 0 && leftMuted != 0)
            {
                channel = AudioChannel.Right;
            }

            await PodManager.SetMuteStateAsync(channel, false);
        }

        // Cleared only after every await, so a new adjustment can start on a later frame.
        oscillatorFrequencyAdjustementIsActive = false;
    }

    // localization ==================================================

    private void UpdateLocalizedElements()
    {
        // Rebuilds the dropdown labels and the source text in the current language.
        RefreshDropdowns();
        RefreshCalibrationSource(Calibration.GetSourceForVerificationPanel());
    }

    private void RefreshDropdowns()
    {
        // stimulus type
        var stimTypeChoices = new List<string>();
        // Adds one entry per calibration set for values 0, 1 and 2, then appends Oscillator at
        // index 3.
        for (var n = (AudiometricCalibration.CalibrationSet)0; (int)n < CALIBRATION_SET_COUNT; n++)
        {
            var value = Calibration.GetStimulusTypeName(n);
            stimTypeChoices.Add(platformStringInLineLocalizable.TryGetLocalizedText(out var result, value) ? result : value);
        }
        stimTypeChoices.Add(platformStringInLineLocalizable.TryGetLocalizedText(out var localizedStringValue, "Oscillator") ? localizedStringValue : "Oscillator");
        stimTypeDropdown.ClearOptions();
        stimTypeDropdown.AddOptions(stimTypeChoices);
        stimTypeDropdown.RefreshShownValue();

        // stimulus channel
        var stimChannelChoices = new List<string>();
        // Covers AudioChannel from Left through Bilateral in enum order, which matches the casts
        // used for playback.
        for (var n = AudioChannel.Left; n <= AudioChannel.Bilateral; n++)
        {
            var value = n.ToString();
            stimChannelChoices.Add(platformStringInLineLocalizable.TryGetLocalizedText(out var result, value) ? result : value);
        }
        stimChannelDropdown.ClearOptions();
        stimChannelDropdown.AddOptions(stimChannelChoices);
        stimChannelDropdown.RefreshShownValue();
    }

    private void RefreshCalibrationSource(Calibration.Source source)
    {
        var localizedStringButtonLabelValue = "";
        var localizedStringCalibrationSourceValue = "";
        // Default disables both buttons, and ActiveProfile allows Reset only. CalibrationResults
        // highlights the text and enables Clear and a green Save button.
        switch (source)
        {
            case Calibration.Source.Default:
                calibrationSourceText.text = platformStringInLineLocalizable.TryGetLocalizedText(out localizedStringCalibrationSourceValue, "default-profile") ? localizedStringCalibrationSourceValue : "Default Profile";
                calibrationSourceText.color = Theme.Interface.InternalTextNormal;
                clearCalibrationButton.GetComponentInChildren<Text>().text = platformStringInLineLocalizable.TryGetLocalizedText(out localizedStringButtonLabelValue, "reset") ? localizedStringButtonLabelValue : "Reset";
                clearCalibrationButton.interactable = false;
                saveCalibrationButton.GetComponent<Image>().color = Color.white;
                saveCalibrationButton.interactable = false;
                break;
            case Calibration.Source.ActiveProfile:
                calibrationSourceText.text = platformStringInLineLocalizable.TryGetLocalizedText(out localizedStringCalibrationSourceValue, "active-profile") ? localizedStringCalibrationSourceValue : "Active Profile";
                calibrationSourceText.color = Theme.Interface.InternalTextNormal;
                clearCalibrationButton.GetComponentInChildren<Text>().text = platformStringInLineLocalizable.TryGetLocalizedText(out localizedStringButtonLabelValue, "reset") ? localizedStringButtonLabelValue : "Reset";
                clearCalibrationButton.interactable = true;
                saveCalibrationButton.GetComponent<Image>().color = Color.white;
                saveCalibrationButton.interactable = false;
                break;
            case Calibration.Source.CalibrationResults:
                calibrationSourceText.text = platformStringInLineLocalizable.TryGetLocalizedText(out localizedStringCalibrationSourceValue, "calibration-results") ? localizedStringCalibrationSourceValue : "Calibration Results";
                calibrationSourceText.color = Theme.Interface.InternalTextHighlight;
                clearCalibrationButton.GetComponentInChildren<Text>().text = platformStringInLineLocalizable.TryGetLocalizedText(out localizedStringButtonLabelValue, "clear") ? localizedStringButtonLabelValue : "Clear";
                clearCalibrationButton.interactable = true;
                saveCalibrationButton.GetComponent<Image>().color = Color.green;
                saveCalibrationButton.interactable = true;
                break;
            default:
                Debug.LogError($"Unexpected Calibration.Source: {source}");
                break;
        }
    }

    private void OnDestroy()
    {
        // Removes the static localization handler so that it no longer calls into a destroyed
        // panel.
        PlatformLocalizationSettings.OnLocalizationUpdated -= UpdateLocalizedElements;
    }
}
