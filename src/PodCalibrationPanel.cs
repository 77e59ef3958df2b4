/*
 * Runs the Pod calibration panel as a phase state machine that takes the user through headphone
 * calibration, headphone validation or microphone calibration. Button handlers, dialog callbacks
 * and async steps request a change by writing newPhase, and each Update applies it through
 * HandleNewPhase before polling the current phase against the shared completed flag and the
 * stageTimer deadline. Calibration and validation connect the Pod, then the sound level meter,
 * then step each ear through oscillator, pure-tone, narrowband and broadband stimuli, passing
 * results to AudiometricCalibration. A cancellation source created per run is cancelled and nulled
 * on completion, error or focus loss.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BGC.Audio;
using BGC.Audio.Audiometry;
using BGC.Audio.Visualization;
using BGC.Settings;
using BGC.UI;
using BGC.UI.Dialogs;
using Integrations.SLM;
using Pod;
using Stimuli;
using Stimuli.CustomCalibration;
using Stimuli.Pod;
using Stimuli.Transforms;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs inside the menu system as a SubFrame: FocusAcquired resets the panel to Ready, and
/// FocusLost stops playback and tears down any run in progress. Initialize must supply the
/// MenuManager before any of the three view buttons is pressed, since their handlers push window
/// states through it.
/// </summary>
public class PodCalibrationPanel : SubFrame 
{ 
    [Header("Engine References")]
    [SerializeField] private PodAwareClipPlayer clipPlayer = default;

    [Header("Calibration Panel UI")]
    [SerializeField] private Text calibrationChannelText = default;
    [SerializeField] private Text instructionsText = default;
    [SerializeField] private Button continueButton = default;
    [SerializeField] private Button cancelButton = default;
    [SerializeField] private Button micCalibrateButton = default;
    [SerializeField] private Text continueButtonText = default;
    [SerializeField] private Text cancelButtonText = default;
    /// <summary>
    /// Filled in Awake with two option labels; the text of the selected option, not its index, is
    /// what ConnectSLM passes to the sound level meter.
    /// </summary>
    [SerializeField] private Dropdown slmChannelDropdown = default;
    /// <summary>
    /// The IP address and user name are trimmed before use; the IP must pass VerifyIPAddress and
    /// both credentials must be non-empty before an SLM connection is attempted.
    /// </summary>
    [SerializeField] private InputField ipInputField = default;
    [SerializeField] private InputField userNameInputField = default;
    /// <summary>
    /// Read exactly as typed, without trimming, unlike the IP and user name fields.
    /// </summary>
    [SerializeField] private InputField passwordInputField = default;
    /// <summary>
    /// Shows the default level each time mic setup begins; its text is parsed as a double when
    /// recording starts, and a non-numeric entry ends the run in DisplayError.
    /// </summary>
    [SerializeField] private InputField micCalibrationInputField = default;
    /// <summary>
    /// The selected index is cast straight to MicCalibrationType, so option 0 must mean Average and
    /// option 1 Maximum.
    /// </summary>
    [SerializeField] private Dropdown micCalibrationTypeDropdown = default;

    [Header("Calibration Summary UI")]
    [SerializeField] private InputField calibrationErrorInputField = default;
    /// <summary>
    /// Lists only historic profiles reported complete, so its indices can differ from history
    /// indices; calibrationIndexToHistoricIndexMap translates between them.
    /// </summary>
    [SerializeField] private Dropdown calibrationFileDropdown = default;
    /// <summary>
    /// Lists every historic profile in history order, so its index is used directly as a history
    /// index when fetching the comparison profile.
    /// </summary>
    [SerializeField] private Dropdown calibrationCompareFileDropdown = default;
    [SerializeField] private Text calibrationErrorText = default;
    [SerializeField] private Text comparisonErrorText = default;
    [SerializeField] private Text validationErrorText = default;
    [SerializeField] private Button viewCalibrationButton = default;
    [SerializeField] private Button viewComparisonButton = default;
    [SerializeField] private Button viewValidationButton = default;

    // Stimuli Required to play calibration and validation tones
    private PodCalibrationTone calibrationToneStim = default;
    private SoundBase calibrationToneSound = default;
    /// <summary>
    /// Shared by the narrowband and broadband steps: narrowband sets a center with lower and upper
    /// edges, broadband sets the center to NaN with fixed 2000–14000 Hz edges.
    /// </summary>
    private PodCalibrationBand calibrationBandStim = default;
    private SoundBase calibrationBandSound = default;

    // Sound Level Meter
    private SoundLevelMeter soundLevelMeter = default;

    // Mic Calibration
    private AudioClip recordingClip = default;

    // Calibration Progression/Cancellation
    private System.Threading.CancellationTokenSource calibrationCancellationSource = default;
    /// <summary>
    /// Handshake between the async steps and Update: a step clears it before its first await and
    /// sets it once its result is stored, and Update only advances a Connecting, Calibrate or
    /// Validate phase while it is true.
    /// </summary>
    private bool completed = default;

    // Calibration Progression
    private enum Phase { Ready, ConnectPod, ConnectingPod, ConnectSLM, ConnectingSLM, CalibrationSetupLeft, CalibrateLeft, CalibrationSetupRight, CalibrateRight, CalibrationComplete,
                            ValidationSetupLeft, ValidateLeft, ValidationSetupRight, ValidateRight, ValidationComplete, 
                            MicCalibrationSetup, MicCalibrationReading, MicCalibrationRecording, MicCalibrationComplete,
                            DisplayError, MAX}
    /// <summary>
    /// Phase currently acted on by Update and the button handlers. The enum order matters:
    /// PrepareNextMeasurement and PrepareNextValidation end an ear with phase + 1, so CalibrateLeft
    /// must be followed by CalibrationSetupRight, CalibrateRight by CalibrationComplete, and
    /// likewise for the validation phases.
    /// </summary>
    private Phase phase = Phase.Ready;
    /// <summary>
    /// Pending phase request, where MAX means none. Handlers and async steps write it, and
    /// HandleNewPhase applies the matching setup on the next Update before copying it into phase
    /// and resetting it to MAX.
    /// </summary>
    private Phase newPhase = Phase.MAX;

    /// <summary>
    /// Chosen by the button that leaves Ready: Continue picks Calibration, Cancel picks Validation
    /// and the mic button picks MicCalibration. It decides where ConnectingPod and ConnectingSLM
    /// lead and which results DisplayError drops.
    /// </summary>
    private enum CalibrationMode { Validation, Calibration, MicCalibration, MAX }
    CalibrationMode calibrationMode = CalibrationMode.MAX;

    /// <summary>
    /// Sets measured per ear, in this order: one pass over toneFrequencies each for Oscillator and
    /// PureTone, one pass over bandFrequencies for Narrowband, then a single Broadband step.
    /// </summary>
    private enum CalibrationPhase { Oscillator, PureTone, Narrowband, Broadband, MAX }
    /// <summary>
    /// Fifteen frequencies in Hz for the Oscillator and PureTone passes; each is rounded to an int
    /// when the reference attenuator settings are looked up.
    /// </summary>
    private static readonly double[] toneFrequencies = { 250, 500, 1000, 1500, 2000, 3000, 4000, 6000, 8000, 9000, 10000, 11200, 12500, 14000, 16000 };
    /// <summary>
    /// Narrowband center frequencies in Hz; together with the two tone passes each ear takes 15 +
    /// 15 + 15 + 1 = 46 steps.
    /// </summary>
    private static readonly double[] bandFrequencies = { 250, 500, 1000, 1500, 2000, 3000, 4000, 6000, 8000, 9000, 10000, 11200, 12500, 14000, 16000 };
    CalibrationPhase calibrationPhase = CalibrationPhase.MAX;

    // Calibration
    private BGC.Audio.AudioChannel currentCalibrationChannel = BGC.Audio.AudioChannel.Left;
    /// <summary>
    /// Position within the current pass's frequency array; for Broadband it only records whether
    /// the single step has run (0 not yet, 1 done).
    /// </summary>
    private int frequencyIndex = 0;
    /// <summary>
    /// Deadline in Time.time seconds for the current waiting phase. Update moves to DisplayError
    /// once Time.time passes it, except in MicCalibrationRecording, where passing it means the
    /// recording is finished.
    /// </summary>
    private double stageTimer = default;
    /// <summary>
    /// Set when the user confirms a cancel, so DisplayError shows errorText as is, without the
    /// error prefix or an error log; DisplayError clears it again.
    /// </summary>
    private bool errorIsCancellation = default;
    private string errorText = "";
    /// <summary>
    /// Refreshed from PodManager.GetPorts on every FocusAcquired.
    /// </summary>
    private string[] comPorts = default;
    private MenuManager menuManager = default;
    /// <summary>
    /// Seconds allowed from pressing Continue until the Pod connects; e.g. pressed at Time.time
    /// 100, Update fails the step once Time.time passes 130.
    /// </summary>
    private const double CONNECT_POD_TIMEOUT = 30;
    /// <summary>
    /// Seconds allowed for the SLM connection, counted from submitting a valid IP and credentials.
    /// </summary>
    private const double CONNECT_SLM_TIMEOUT = 60;
    /// <summary>
    /// Per-step limit of 240 seconds, reset by every measure or validate step before it starts
    /// playing.
    /// </summary>
    private const double MEASURE_SLM_TIMEOUT = 4 * 60;
    /// <summary>
    /// Seconds passed to every SLM level query as the measuring time.
    /// </summary>
    private const double MEASURE_SLM_TIME = 5;
    /// <summary>
    /// RMS that every calibration stimulus is set to before playback; it equals the RMS of a sine
    /// whose peak amplitude is 1.
    /// </summary>
    private const double CALIBRATION_TARGET_RMS = 0.7071067811865476; // 1 / sqrt(2)

    /// <summary>
    /// Looks up localized UI strings; each lookup falls back to the English literal beside it when
    /// TryGetLocalizedText returns false.
    /// </summary>
    private PlatformStringInLineLocalizable platformStringInLineLocalizable;

    // Validation
    private const double VALIDATION_TEST_LEVEL = 70;

    // Mic Calibration
    private enum MicCalibrationType { Average, Maximum, MAX}
    /// <summary>
    /// Default reference level in dB, restored each time mic setup is entered; the user may
    /// overwrite it before recording.
    /// </summary>
    private const double MIC_CALIBRATION_LEVEL = 80;
    /// <summary>
    /// Length of the non-looping mic recording; Update waits one extra second beyond it before
    /// reading the clip.
    /// </summary>
    private const int MIC_RECORD_TIME = 5; // seconds
    /// <summary>
    /// Whether GetBroadbandPower returns the mean or the maximum of the finite band powers; read
    /// from the dropdown when recording starts.
    /// </summary>
    private MicCalibrationType micCalibrationType = default;
    /// <summary>
    /// Level typed by the user, passed together with the measured power to
    /// SubmitMicCalibrationOffset.
    /// </summary>
    private double micCalibrationLevel = MIC_CALIBRATION_LEVEL;
    /// <summary>
    /// Device chosen in PrepareMic: the first whose name does not contain the filter string there.
    /// </summary>
    private string microphoneName = default;
    /// <summary>
    /// Result of GetBroadbandPower for the latest unclipped recording; NaN until one has been
    /// taken.
    /// </summary>
    private double micMeasuredPower = double.NaN;
    /// <summary>
    /// Sample rate for Microphone.Start; PrepareMic replaces the 44100 default with the device's
    /// reported maximum.
    /// </summary>
    private int micFrequency = 44100;

    // UI View
    private DateTime compareCalibrationDate = DateTime.UnixEpoch;
    /// <summary>
    /// Maps an index in calibrationFileDropdown to the history index of the same profile, and is
    /// rebuilt whenever the dropdowns are refilled. E.g. if history entry 1 is incomplete, dropdown
    /// index 1 maps to history index 2.
    /// </summary>
    private readonly Dictionary<int, int> calibrationIndexToHistoricIndexMap = new Dictionary<int, int>();

    /// <summary>
    /// Runs once: subscribes to localization updates, builds the two reusable stimuli and their
    /// sounds, wires the button and summary callbacks, and fills the SLM channel list. OnDestroy
    /// removes the localization handler added here.
    /// </summary>
    private void Awake()
    {
        platformStringInLineLocalizable = new PlatformStringInLineLocalizable("", "", true);
        PlatformLocalizationSettings.OnLocalizationUpdated += UpdateLocalizedElements;

        // Build Calibration Stimuli
        calibrationToneStim = new PodCalibrationTone
        {
            ApplyToTargetInterval = true,
            TransformCollection = new TransformCollection
            {
                Transforms = new List<TransformBase>()
            }
        };
        // The sound is built only here; later steps change stimulus fields and call BuildStream on
        // this same sound.
        calibrationToneSound = calibrationToneStim.ConstructSound();

        calibrationBandStim = new PodCalibrationBand
        {
            ApplyToTargetInterval = true,
            TransformCollection = new TransformCollection
            {
                Transforms = new List<TransformBase>()
            }
        };
        calibrationBandSound = calibrationBandStim.ConstructSound();
        
        // Button Callbacks
        cancelButton.onClick.AddListener(CancelButtonPressed);
        continueButton.onClick.AddListener(ContinueButtonPressed);
        micCalibrateButton.onClick.AddListener(MicCalibrateButtonPressed);

        // Program settings defaults
        slmChannelDropdown.ClearOptions();
        // Two fixed channel options are added directly to the list, so RefreshShownValue is needed
        // for the caption to show the selected first option.
        slmChannelDropdown.options.Add(new Dropdown.OptionData("Channel1"));
        slmChannelDropdown.options.Add(new Dropdown.OptionData("Channel2"));
        slmChannelDropdown.value = 0;
        slmChannelDropdown.RefreshShownValue();

        // Setup View Calibration Inputs
        calibrationErrorInputField.onEndEdit.AddListener(CalibrationErrorChanged);
        // These dropdown handlers can also run when InitializeCalibrationFileDropdown assigns a
        // new value, not only on user input.
        calibrationFileDropdown.onValueChanged.AddListener(CalibrationFileChanged);
        calibrationCompareFileDropdown.onValueChanged.AddListener(CalibrationCompareFileChanged);
        viewCalibrationButton.onClick.AddListener(ViewCalibrationButtonPressed);
        viewComparisonButton.onClick.AddListener(ViewComparisonButtonPressed);
        viewValidationButton.onClick.AddListener(ViewValidationButtonPressed);
    }

    /// <summary>
    /// Resets the buttons and hides the connection and mic inputs, then sets both phase and
    /// newPhase to Ready so the next Update runs the full Ready setup in HandleNewPhase, including
    /// the calibration summary rebuild.
    /// </summary>
    public override void FocusAcquired()
    {
        // Set UI elements to their defaults.
        continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out string calibrateText, "calibrate") ? calibrateText : "Calibrate";
        continueButton.interactable = true;
        cancelButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out string validateText, "validate") ? validateText : "Validate";
        cancelButton.interactable = true;

        phase = Phase.Ready;
        newPhase = Phase.Ready;

        errorText = "";
        // Clears values left from an earlier visit so a stale error text or cancel flag cannot
        // carry into the next run.
        errorIsCancellation = false;

        comPorts = PodManager.GetPorts();

        slmChannelDropdown.transform.parent.gameObject.SetActive(false);
        ipInputField.transform.parent.gameObject.SetActive(false);
        userNameInputField.transform.parent.gameObject.SetActive(false);
        passwordInputField.transform.parent.gameObject.SetActive(false);
        calibrationChannelText.transform.parent.gameObject.SetActive(false);
        micCalibrationInputField.transform.parent.gameObject.SetActive(false);
        micCalibrationTypeDropdown.transform.parent.gameObject.SetActive(false);

        // Assume we want to ignore latency by default and have manual controls when we want to apply latency.
        clipPlayer.IgnorePodLatency = true;
    }

    /// <summary>
    /// Stops audio, restores Pod latency handling, cancels any running async step through the
    /// shared cancellation source and discards calibration results. With the field nulled, steps
    /// that resume later take the cancelled path and store nothing.
    /// </summary>
    public override void FocusLost()
    {
        StopTone();
        clipPlayer.Clear();

        clipPlayer.IgnorePodLatency = false;

        // Cancel before Dispose so SLM queries holding the token are signalled; nulling the field
        // afterwards is how the null-conditional checks in the async steps detect the end of the
        // run.
        calibrationCancellationSource?.Cancel();
        calibrationCancellationSource?.Dispose();
        calibrationCancellationSource = null;
        // drop calibration and validation results.
        AudiometricCalibration.DropCalibrationResults();
    }

    /// <summary>
    /// Stops playback without waiting; used on focus loss and when a step times out in Update.
    /// </summary>
    private void StopTone()
    {
        clipPlayer.Stop();
    }

    /// <summary>
    /// Awaitable stop used after each SLM reading, so a step continues only once its stimulus has
    /// stopped.
    /// </summary>
    private async Task StopToneAsync()
    {
        await clipPlayer.StopAsync();
    }

    /// <summary>
    /// Each frame first applies any pending phase change, then polls the current phase: waiting
    /// phases check completed and the stageTimer deadline, while phases that wait for a button,
    /// dialog or callback do nothing.
    /// </summary>
    void Update()
    {
        // Runs before the switch so a phase entered this frame is polled in the same frame;
        // entering CalibrateLeft sets completed, so the first measurement starts at once.
        HandleNewPhase();

        switch (phase)
        {
            case Phase.ConnectingPod:
                // Mic calibration needs only the Pod, so it skips the SLM connection and goes
                // straight to mic setup.
                if (completed)
                {
                    if (calibrationMode == CalibrationMode.MicCalibration)
                    {
                        newPhase = Phase.MicCalibrationSetup;
                    }
                    else
                    {
                        newPhase = Phase.ConnectSLM;
                    }
                }
                else if (Time.time > stageTimer)
                {
                    // Passing the deadline ends the run even if ConnectPod finishes later; by then
                    // DisplayError has nulled the cancellation source.
                    errorText = $"Failed to connect to Pod within {CONNECT_POD_TIMEOUT} seconds";
                    newPhase = Phase.DisplayError;
                }
                break;
            // Success leads to the left-ear setup of whichever mode was chosen in Ready.
            case Phase.ConnectingSLM:
                if (completed)
                {
                    switch (calibrationMode)
                    {
                        case CalibrationMode.Validation:
                            newPhase = Phase.ValidationSetupLeft;
                            break;
                        case CalibrationMode.Calibration:
                            newPhase = Phase.CalibrationSetupLeft;
                            break;
                        case CalibrationMode.MicCalibration: // this should be unreachable
                            newPhase = Phase.CalibrationSetupLeft;
                            break;
                        default:
                            Debug.LogError($"Unexpected CalibrationMode: {calibrationMode}");
                            errorText = "Calibration Procedure Error";
                            newPhase = Phase.DisplayError;
                            break;
                    }
                }
                else if (Time.time > stageTimer)
                {
                    errorText = $"Failed to connect to SLM within {CONNECT_SLM_TIMEOUT} seconds";
                    newPhase = Phase.DisplayError;
                }
                break;
            // Each time the running step sets completed, the next one is started; a step still
            // pending after MEASURE_SLM_TIMEOUT stops the tone and fails the run.
            case Phase.CalibrateLeft:
            case Phase.CalibrateRight:
                if (completed)
                {
                    // The step started here clears completed before its first await, so this
                    // branch is not re-entered until that step has stored its value.
                    PrepareNextMeasurement();
                }
                else if (Time.time > stageTimer)
                {
                    errorText = $"Failed to receive SLM response within timeout";
                    newPhase = Phase.DisplayError;
                    StopTone();
                }
                break;
            // Same polling as calibration, but each finished step leads to PrepareNextValidation.
            case Phase.ValidateLeft:
            case Phase.ValidateRight:
                if (completed)
                {
                    PrepareNextValidation();
                }
                else if (Time.time > stageTimer)
                {
                    errorText = $"Failed to receive SLM response within timeout";
                    newPhase = Phase.DisplayError;
                    StopTone();
                }
                break;
            case Phase.MicCalibrationRecording:
                // Here the deadline marks the expected end of recording rather than a failure;
                // passing it moves on to analysing the clip.
                if (Time.time > stageTimer)
                {
                    newPhase = Phase.MicCalibrationComplete;
                }
                break;
            // These phases wait for a button press, a dialog response or an async callback to set
            // newPhase.
            case Phase.Ready:
            case Phase.ConnectPod:
            case Phase.ConnectSLM:
            case Phase.CalibrationSetupLeft:
            case Phase.CalibrationSetupRight:
            case Phase.CalibrationComplete:
            case Phase.ValidationSetupLeft:
            case Phase.ValidationSetupRight:
            case Phase.ValidationComplete:
            case Phase.MicCalibrationSetup:
            case Phase.MicCalibrationReading:
            case Phase.MicCalibrationComplete:
            case Phase.DisplayError:
                break;
            case Phase.MAX:
            default:
                Debug.LogError($"Unexpected Calibration Phase: {phase}");
                break;
        }
    }

    /// <summary>
    /// Advances the procedure according to the current phase. The button is disabled first so a
    /// second press cannot start the same step twice; the phase entered next, or a failed input
    /// check, enables it again where another press is expected.
    /// </summary>
    private void ContinueButtonPressed()
    {
        continueButton.interactable = false;
        switch (phase)
        {
            // From Ready this button starts a calibration run; the Cancel button starts validation
            // instead.
            case Phase.Ready:
                newPhase = Phase.ConnectPod;
                calibrationMode = CalibrationMode.Calibration;
                break;
            // The deadline is set before ConnectPod starts, since the async call can take several
            // frames to finish.
            case Phase.ConnectPod:
                newPhase = Phase.ConnectingPod;
                stageTimer = Time.time + CONNECT_POD_TIMEOUT;
                ConnectPod();
                break;
            case Phase.ConnectSLM:
                string ipAddress = ipInputField.text.Trim();
                string userName = userNameInputField.text.Trim();
                string password = passwordInputField.text;
                // Checks run in order, IP format first, then non-empty credentials; either failure
                // shows a message and re-enables Continue while the phase stays ConnectSLM.
                if (!VerifyIPAddress(ipAddress))
                {
                    ModalDialog.ShowSimpleModal(ModalDialog.Mode.Message,
                                                platformStringInLineLocalizable.TryGetLocalizedText(out string ipErrorHeaderText, "ip-parsing-error-header") ? ipErrorHeaderText : "IP Parsing Error",
                                                platformStringInLineLocalizable.TryGetLocalizedText(out string ipErrorBodyText, "ip-parsing-error-body") ? ipErrorBodyText : "IP Address Not Valid.\nEnter SLM IP Address.");
                    continueButton.interactable = true;
                }
                else if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
                {
                    ModalDialog.ShowSimpleModal(ModalDialog.Mode.Message, 
                                                platformStringInLineLocalizable.TryGetLocalizedText(out string credentialsErrorHeaderText, "credentials-not-provided-header") ? credentialsErrorHeaderText : "Credentials Not Provided",
                                                platformStringInLineLocalizable.TryGetLocalizedText(out string credentialsErrorBodyText, "credentials-not-provided-body") ? credentialsErrorBodyText : "Sound Level Meter requires the web UserName and Password be provided.\n" +
                                                                           "These are set in the device preferences.");
                    continueButton.interactable = true;
                }
                else
                {
                    // A fresh meter object for each attempt, with logging taken from the
                    // SLMLogging setting.
                    soundLevelMeter = new SoundLevelMeter(ipAddress, userName, password, BaseSettingsMenu.GetSettingBool("SLMLogging"));
                    newPhase = Phase.ConnectingSLM;
                    stageTimer = Time.time + CONNECT_SLM_TIMEOUT;
                    ConnectSLM();
                }
                break;
            case Phase.CalibrationSetupLeft:
                // The calibration session is initiated once, before the left ear; the right ear
                // adds to the same session and CalibrationComplete finalizes it.
                AudiometricCalibration.InitiateCalibration(RETSPLManager.GetRETSPL("DD450"), FilterBehavior.ActiveWhenCalibrated);
                newPhase = Phase.CalibrateLeft;
                break;
            case Phase.CalibrationSetupRight:
                newPhase = Phase.CalibrateRight;
                break;
            // Entering Reading validates the typed level and starts the microphone permission
            // check.
            case Phase.MicCalibrationSetup:
                newPhase = Phase.MicCalibrationReading;
                break;
            // Continue on any completion screen returns to Ready, the same place the completion
            // dialogs lead.
            case Phase.CalibrationComplete:
            case Phase.ValidationComplete:
            case Phase.MicCalibrationComplete:
                newPhase = Phase.Ready;
                break;
            case Phase.ValidationSetupLeft:
                // The validation session is started once, before the left ear, with the same
                // RETSPL lookup used for calibration.
                AudiometricCalibration.InitiateValidation(RETSPLManager.GetRETSPL("DD450"));
                newPhase = Phase.ValidateLeft;
                break;
            case Phase.ValidationSetupRight:
                newPhase = Phase.ValidateRight;
                break;
            case Phase.DisplayError:
                newPhase = Phase.Ready;
                break;
            case Phase.MAX:
            default:
                Debug.LogError($"Unexpected Calibration Phase: {phase}");
                break;
        }
    }

    /// <summary>
    /// In Ready this button is labelled Validate and starts a validation run; in calibration,
    /// validation or mic-setup phases it asks for confirmation and, on Ok, marks the stop as a
    /// cancellation and requests DisplayError. Phases not listed fall to the default branch, which
    /// only logs.
    /// </summary>
    private void CancelButtonPressed()
    {
        switch (phase)
        {
            case Phase.Ready:
                newPhase = Phase.ConnectPod;
                calibrationMode = CalibrationMode.Validation;
                break;
            case Phase.ConnectPod:
            case Phase.ConnectingPod:
            case Phase.ConnectSLM:
            case Phase.ConnectingSLM:
            case Phase.CalibrationSetupLeft:
            case Phase.CalibrateLeft:
            case Phase.CalibrationSetupRight:
            case Phase.CalibrateRight:
                // The dialog callback runs later and only writes newPhase, so a confirmed cancel
                // takes effect at the next Update, while Cancel in the dialog leaves the run
                // untouched.
                ModalDialog.ShowSimpleModal(ModalDialog.Mode.OkCancel, 
                                            platformStringInLineLocalizable.TryGetLocalizedText(out string cancelHeaderText, "cancel-calibration-header") ? cancelHeaderText : "Cancel Calibration?",
                                            platformStringInLineLocalizable.TryGetLocalizedText(out string cancelBodyText, "cancel-calibration-body") ? cancelBodyText : "Are you sure you want to cancel the current calibration procedure?",
                                            response => {
                                                switch (response)
                                                {
                                                    case ModalDialog.Response.Ok:
                                                        errorText = "Calibration cancelled.";
                                                        errorIsCancellation = true;
                                                        newPhase = Phase.DisplayError;
                                                        break;
                                                    case ModalDialog.Response.Cancel:
                                                        break;
                                                    default:
                                                        Debug.LogError($"Unexpected Modal Response: {response}");
                                                        break;
                                                }
                                            });
                break;
            case Phase.ValidationSetupLeft:
            case Phase.ValidateLeft:
            case Phase.ValidationSetupRight:
            case Phase.ValidateRight:
                ModalDialog.ShowSimpleModal(ModalDialog.Mode.OkCancel, 
                                            platformStringInLineLocalizable.TryGetLocalizedText(out string cancelValidationHeaderText, "cancel-validation-header") ? cancelValidationHeaderText : "Cancel Validation?",
                                            platformStringInLineLocalizable.TryGetLocalizedText(out string cancelValidationBodyText, "cancel-validation-body") ? cancelValidationBodyText : "Are you sure you want to cancel the current validation procedure?",
                                            response => {
                                                switch (response)
                                                {
                                                    case ModalDialog.Response.Ok:
                                                        errorText = "Validation cancelled.";
                                                        errorIsCancellation = true;
                                                        newPhase = Phase.DisplayError;
                                                        break;
                                                    case ModalDialog.Response.Cancel:
                                                        break;
                                                    default:
                                                        Debug.LogError($"Unexpected Modal Response: {response}");
                                                        break;
                                                }
                                            });
                break;
            // Only the setup step of mic calibration is cancellable; HandleNewPhase disables the
            // Cancel button from Reading onward.
            case Phase.MicCalibrationSetup:
                ModalDialog.ShowSimpleModal(ModalDialog.Mode.OkCancel,
                                            platformStringInLineLocalizable.TryGetLocalizedText(out string cancelMicCalibrationHeaderText, "cancel-mic-calibration-header") ? cancelMicCalibrationHeaderText : "Cancel Mic Calibration?",
                                            platformStringInLineLocalizable.TryGetLocalizedText(out string cancelMicCalibrationBodyText, "cancel-mic-calibration-body") ? cancelMicCalibrationBodyText : "Are you sure you want to cancel the current mic calibration procedure?",
                                            response => {
                                                switch (response)
                                                {
                                                    case ModalDialog.Response.Ok:
                                                        errorText = "Mic Calibration cancelled.";
                                                        errorIsCancellation = true;
                                                        newPhase = Phase.DisplayError;
                                                        break;
                                                    case ModalDialog.Response.Cancel:
                                                        break;
                                                    default:
                                                        Debug.LogError($"Unexpected Modal Response: {response}");
                                                        break;
                                                }
                                            });
                break;
            case Phase.MAX:
            default:
                Debug.LogError($"Unexpected Calibration Phase: {phase}");
                break;
        }
    }

    /// <summary>
    /// Opens the view window and shows the currently active custom calibration profile.
    /// </summary>
    private void ViewCalibrationButtonPressed()
    {
        menuManager.PushWindowState(MenuManager.WindowState.Pod_ViewCalibration, scene =>
        {
            var panel = scene.GetMonoBehaviour<ViewPodCalibrationPanel>();
            panel.ViewSingleCalibration(AudiometricCalibration.GetCustomCalibration());
        });
    }

    private void ViewComparisonButtonPressed()
    {
        menuManager.PushWindowState(MenuManager.WindowState.Pod_ViewCalibration, scene =>
        {
            var currentProfile = AudiometricCalibration.GetCustomCalibration();
            // The compare dropdown lists every historic profile, so its value is used directly as
            // the history index.
            var compareProfile = AudiometricCalibration.GetHistoricCalibrationProfile(calibrationCompareFileDropdown.value);
            var panel = scene.GetMonoBehaviour<ViewPodCalibrationPanel>();
            panel.ViewCompareCalibration(currentProfile, compareProfile);
        });
    }

    /// <summary>
    /// Opens the view window on the validation results currently held by AudiometricCalibration.
    /// </summary>
    private void ViewValidationButtonPressed()
    {
        menuManager.PushWindowState(MenuManager.WindowState.Pod_ViewCalibration, scene =>
        {
            var panel = scene.GetMonoBehaviour<ViewPodCalibrationPanel>();
            panel.ViewValidation(AudiometricCalibration.GetValidationResults());
        });
    }
    
    /// <summary>
    /// Starts mic calibration by requesting ConnectPod; that phase disables this button until
    /// Ready.
    /// </summary>
    private void MicCalibrateButtonPressed()
    {
        newPhase = Phase.ConnectPod;
        calibrationMode = CalibrationMode.MicCalibration;
    }

    /// <summary>
    /// Awaits PodManager.Initialize and reports through shared fields: completed for Update to pick
    /// up, or errorText plus a DisplayError request. The cancellation check comes first, so a
    /// source cancelled or nulled while waiting wins over a successful result.
    /// </summary>
    private async void ConnectPod()
    {
        completed = false;

        PodManager.InitializeResult result = await PodManager.Initialize();

        // A null source counts as cancelled, because focus loss, completion and DisplayError all
        // dispose and null it.
        if (calibrationCancellationSource?.IsCancellationRequested ?? true)
        {
            errorText = "Calibration cancelled.";
            errorIsCancellation = true;
        }
        else if (result == PodManager.InitializeResult.Success)
        {
            completed = true;
        }
        else
        {
            errorText = PodManager.InitializeResultDescription(result);
        }

        // Covers both cancellation and failure; on success newPhase is left to Update, which
        // chooses the next phase from calibrationMode.
        if (!completed)
        {
            newPhase = Phase.DisplayError;
        }
    }

    /// <summary>
    /// Connects to the meter on the chosen channel label, passing the run's cancellation token.
    /// Success is signalled by completed alone, and any failure, including cancellation, is
    /// reported with one generic message.
    /// </summary>
    private async void ConnectSLM()
    {
        completed = false;

        completed = await soundLevelMeter.Connect(slmChannelDropdown.options[slmChannelDropdown.value].text, calibrationCancellationSource.Token);

        if (!completed || (calibrationCancellationSource?.IsCancellationRequested ?? true))
        {
            errorText = $"Failed to connect to SLM";
            newPhase = Phase.DisplayError;
        }
    }

    /// <summary>
    /// Starts the next calibration step for the current ear, walking Oscillator, PureTone,
    /// Narrowband and Broadband in turn. When a pass runs out of frequencies, the index is reset
    /// and goto case falls straight into the next pass, so no frame is spent idle between passes.
    /// </summary>
    private void PrepareNextMeasurement()
    {
        switch (calibrationPhase)
        {
            case CalibrationPhase.Oscillator:
                if (frequencyIndex < toneFrequencies.Length)
                {
                    // Post-increment: the frequency at the current index is measured and the index
                    // already points past it. E.g. index 14 measures 16000 Hz and leaves 15, so
                    // the next call moves to PureTone.
                    MeasureOscillatorToneLevel(toneFrequencies[frequencyIndex++]);
                }
                else
                {
                    frequencyIndex = 0;
                    calibrationPhase = CalibrationPhase.PureTone;
                    goto case CalibrationPhase.PureTone;
                }
                break;
            case CalibrationPhase.PureTone:
                if (frequencyIndex < toneFrequencies.Length)
                {
                    MeasureToneLevel(toneFrequencies[frequencyIndex++]);
                }
                else
                {
                    frequencyIndex = 0;
                    calibrationPhase = CalibrationPhase.Narrowband;
                    goto case CalibrationPhase.Narrowband;
                }
                break;
            case CalibrationPhase.Narrowband:
                if (frequencyIndex < bandFrequencies.Length)
                {
                    MeasureNarrowbandLevel(bandFrequencies[frequencyIndex++]);
                }
                else
                {
                    frequencyIndex = 0;
                    calibrationPhase = CalibrationPhase.Broadband;
                    goto case CalibrationPhase.Broadband;
                }
                break;
            case CalibrationPhase.Broadband:
                // Broadband has one step: index 0 runs it and bumps the index to 1, and the next
                // call, with index 1, ends the ear.
                if (frequencyIndex == 0)
                {
                    MeasureBroadbandLevel();
                    frequencyIndex++;
                }
                else
                {
                    // Relies on enum order: CalibrateLeft + 1 is CalibrationSetupRight and
                    // CalibrateRight + 1 is CalibrationComplete.
                    newPhase = phase + 1;
                }
                break;
            // Reached when calibrationPhase holds MAX or any value outside the four passes; the
            // run then ends in DisplayError.
            case CalibrationPhase.MAX:
            default:
                Debug.LogError($"Unexpected Stimulus Phase: {phase}");
                errorText = $"Unexpected Stimulus Phase: {phase}";
                newPhase = Phase.DisplayError;
                break;
        }
    }

    /// <summary>
    /// Validation counterpart of PrepareNextMeasurement, with the same pass order and frequency
    /// lists, but each step plays at VALIDATION_TEST_LEVEL using the stored calibration instead of
    /// measuring a refined attenuation.
    /// </summary>
    private void PrepareNextValidation()
    {
        switch (calibrationPhase)
        {
            case CalibrationPhase.Oscillator:
                if (frequencyIndex < toneFrequencies.Length)
                {
                    ValidateOscillatorToneLevel(toneFrequencies[frequencyIndex++], VALIDATION_TEST_LEVEL);
                }
                else
                {
                    frequencyIndex = 0;
                    calibrationPhase = CalibrationPhase.PureTone;
                    goto case CalibrationPhase.PureTone;
                }
                break;
            case CalibrationPhase.PureTone:
                if (frequencyIndex < toneFrequencies.Length)
                {
                    ValidateToneLevel(toneFrequencies[frequencyIndex++], VALIDATION_TEST_LEVEL);
                }
                else
                {
                    frequencyIndex = 0;
                    calibrationPhase = CalibrationPhase.Narrowband;
                    goto case CalibrationPhase.Narrowband;
                }
                break;
            case CalibrationPhase.Narrowband:
                if (frequencyIndex < bandFrequencies.Length)
                {
                    ValidateNarrowbandLevel(bandFrequencies[frequencyIndex++], VALIDATION_TEST_LEVEL);
                }
                else
                {
                    frequencyIndex = 0;
                    calibrationPhase = CalibrationPhase.Broadband;
                    goto case CalibrationPhase.Broadband;
                }
                break;
            case CalibrationPhase.Broadband:
                if (frequencyIndex >= 1)
                {
                    // ValidateLeft + 1 is ValidationSetupRight and ValidateRight + 1 is
                    // ValidationComplete.
                    newPhase = phase + 1;
                }
                else
                {
                    ValidateBroadbandLevel(VALIDATION_TEST_LEVEL);
                    frequencyIndex++;
                }
                break;
            case CalibrationPhase.MAX:
            default:
                Debug.LogError($"Unexpected Stimulus Phase: {phase}");
                errorText = $"Unexpected Stimulus Phase: {phase}";
                newPhase = Phase.DisplayError;
                break;
        }
    }

    /// <summary>
    /// Oscillator stimulus of the given frequency, attenuated on the current calibration channel
    /// only. The 30-second length is a ceiling, since each step stops playback as soon as its SLM
    /// reading returns.
    /// </summary>
    private OscillatorPresentation GetOscillatorPresentation(double frequency, double attenuation)
    {
        return new OscillatorPresentation.Builder(frequency)
        .DurationMS(30 * 1000) //30 seconds
        .Attenuation(currentCalibrationChannel, attenuation)
        .Build();
    }

    /// <summary>
    /// Plays the Pod oscillator at the reference attenuation for its frequency, reads the level on
    /// the meter and stores the attenuation that would have hit the reference level. Everything
    /// before the first await runs synchronously inside Update, so completed is already false when
    /// Update next checks it.
    /// </summary>
    private async void MeasureOscillatorToneLevel(double frequency)
    {
        // The reference table is keyed by whole Hz, so the frequency is rounded first; it supplies
        // both the target SPL and the starting attenuation.
        PodReferenceCalibration.AttenuatorSetting attenuatorSetting = PodReferenceCalibration.GetOscillatorAttenuatorSettingForRefLevel((int)Math.Round(frequency));
        double targetLevelSPL = attenuatorSetting.refLevelSPL;
        double referenceAttenuation = attenuatorSetting.attenuation;

        instructionsText.text = string.Format(platformStringInLineLocalizable.TryGetLocalizedText(out string measuringText, "measuring-oscillator") ? measuringText : "Measuring Osc. {0}Hz, {1}dB", frequency, targetLevelSPL);
        completed = false;
        stageTimer = Time.time + MEASURE_SLM_TIMEOUT;

        Debug.Log($"Calibrating {currentCalibrationChannel} Oscillator Tone {frequency}Hz, {targetLevelSPL}dB SPL, {referenceAttenuation}dB Starting Attenuation");
        OscillatorPresentation presentation = GetOscillatorPresentation(frequency, referenceAttenuation);
        // Playback starts before the meter query so the meter hears the tone; the tone is stopped
        // and awaited before the result is judged.
        await clipPlayer.PlayOscillatorStimulusAsync(presentation);

        double measuredLevelSPL = await soundLevelMeter.GetToneLevelSPL(frequency, MEASURE_SLM_TIME, calibrationCancellationSource.Token);
        await StopToneAsync();

        // A user cancel, a timeout or focus loss during the awaits has cancelled or nulled the
        // source, so the reading is discarded and DisplayError requested.
        if (calibrationCancellationSource?.IsCancellationRequested ?? true)
        {
            errorText = $"Failed to receive measurement from SLM";
            newPhase = Phase.DisplayError;
            return;
        }

        // Too loud means more attenuation is needed. E.g. target 70 dB SPL, measured 72, reference
        // attenuation 20 dB: error +2, refined attenuation 22 dB; a reading of 67 would give 17
        // dB.
        double measuredErrorDb = measuredLevelSPL - targetLevelSPL;
        double refinedAttenuation = referenceAttenuation + measuredErrorDb;

        Debug.Log($"Osc {frequency}Hz, {targetLevelSPL}db SPL -> Measured {measuredLevelSPL}dB SPL, Attenuation = {refinedAttenuation}");

        // Stored per target level, frequency and ear through the oscillator push method, separate
        // from the tone and band sets.
        AudiometricCalibration.PushOscillatorCalibrationValue(targetLevelSPL, frequency, currentCalibrationChannel, refinedAttenuation);

        // Tells Update to start the next step.
        completed = true;
    }
    /// <summary>
    /// Same procedure as MeasureOscillatorToneLevel, but plays the generated pure tone from
    /// calibrationToneSound at the reference attenuation and stores the refined value in the Tone
    /// calibration set.
    /// </summary>
    private async void MeasureToneLevel(double frequency)
    {
        PodReferenceCalibration.AttenuatorSetting attenuatorSetting = PodReferenceCalibration.GetPureToneAttenuatorSettingForRefLevel((int)Math.Round(frequency));
        double targetLevelSPL = attenuatorSetting.refLevelSPL;
        double referenceAttenuation = attenuatorSetting.attenuation;

        instructionsText.text = string.Format(platformStringInLineLocalizable.TryGetLocalizedText(out string measuringText, "measuring-tone") ? measuringText : "Measuring {0}Hz, {1}dB", frequency, targetLevelSPL);
        completed = false;
        stageTimer = Time.time + MEASURE_SLM_TIMEOUT;

        calibrationToneStim.Frequency = frequency;
        calibrationToneStim.PresentationChannel = currentCalibrationChannel;
        // Fixed RMS for every calibration stimulus, so the attenuation is the only level that
        // varies between steps.
        calibrationToneStim.TargetRMS = CALIBRATION_TARGET_RMS;
        
        Debug.Log($"Calibrating {currentCalibrationChannel} Tone {frequency}Hz, {targetLevelSPL}dB SPL, {referenceAttenuation}dB Starting Attenuation");
        // A new stream is built for each step, after the stimulus fields for this frequency and
        // ear have been set.
        await clipPlayer.PlayStreamWithAttenuationAsync(calibrationToneSound.BuildStream(true), referenceAttenuation, referenceAttenuation, false);

        double measuredLevelSPL = await soundLevelMeter.GetToneLevelSPL(frequency, MEASURE_SLM_TIME, calibrationCancellationSource.Token);
        await StopToneAsync();

        if (calibrationCancellationSource?.IsCancellationRequested ?? true)
        {
            errorText = $"Failed to receive measurement from SLM";
            newPhase = Phase.DisplayError;
            return;
        }

        double measuredErrorDb = measuredLevelSPL - targetLevelSPL;
        double refinedAttenuation = referenceAttenuation + measuredErrorDb;

        Debug.Log($"Pure Tone {frequency}Hz, {targetLevelSPL}db SPL -> Measured {measuredLevelSPL}dB SPL, Attenuation = {refinedAttenuation}");
        
        AudiometricCalibration.PushCalibrationValue(targetLevelSPL, AudiometricCalibration.CalibrationSet.Tone, frequency, currentCalibrationChannel, refinedAttenuation);

        completed = true;
    }

    /// <summary>
    /// Plays a band of noise around the center frequency at the reference attenuation and stores
    /// the refined value in the Band calibration set; the meter is asked for the level between the
    /// same edges the stimulus uses.
    /// </summary>
    private async void MeasureNarrowbandLevel(double frequency)
    {
        PodReferenceCalibration.AttenuatorSetting attenuatorSetting = PodReferenceCalibration.GetNarrowbandAttenuatorSettingForRefLevel((int)Math.Round(frequency));
        double targetLevelSPL = attenuatorSetting.refLevelSPL;
        double referenceAttenuation = attenuatorSetting.attenuation;

        instructionsText.text = string.Format(platformStringInLineLocalizable.TryGetLocalizedText(out string measuringText, "measuring-narrowband") ? measuringText : "Measuring Narrowband {0}Hz, {1}dB", frequency, targetLevelSPL);
        completed = false;
        stageTimer = Time.time + MEASURE_SLM_TIMEOUT;

        // Below 8000 Hz the band spans a third of an octave (factor 2^(1/6) ≈ 1.1225 on each
        // side), from 8000 Hz up a sixth of an octave (2^(1/12) ≈ 1.0595). E.g. 1000 Hz gives
        // about 890.9–1122.5 Hz, 8000 Hz about 7551–8476 Hz.
        double factor = frequency < 8000 ? Math.Pow(2, 1.0 / 6.0) : Math.Pow(2, 1.0 / 12.0);
        double lowerFrequency = frequency / factor;
        double upperFrequency = frequency * factor;
        calibrationBandStim.CenterFrequency = frequency;
        calibrationBandStim.LowerFrequency = lowerFrequency;
        calibrationBandStim.UpperFrequency = upperFrequency;
        calibrationBandStim.PresentationChannel = currentCalibrationChannel;

        Debug.Log($"Calibrating {frequency}Hz, {targetLevelSPL}dB SPL, {referenceAttenuation}dB Starting Attenuation");
        calibrationBandStim.TargetRMS = CALIBRATION_TARGET_RMS;
        await clipPlayer.PlayStreamWithAttenuationAsync(calibrationBandSound.BuildStream(true), referenceAttenuation, referenceAttenuation, false);

        // The meter reading uses the computed edges, so stimulus and measurement cover the same
        // band.
        double measuredLevelSPL = await soundLevelMeter.GetNarrowBandLevelSPL(lowerFrequency, upperFrequency, MEASURE_SLM_TIME, calibrationCancellationSource.Token);
        await StopToneAsync();

        if (calibrationCancellationSource?.IsCancellationRequested ?? true)
        {
            errorText = $"Failed to receive measurement from SLM";
            newPhase = Phase.DisplayError;
            return;
        }

        double measuredErrorDb = measuredLevelSPL - targetLevelSPL;
        double refinedAttenuation = referenceAttenuation + measuredErrorDb;

        Debug.Log($"Narrowband {frequency}Hz, {targetLevelSPL}db SPL -> Measured {measuredLevelSPL}dB SPL, Attenuation = {refinedAttenuation}");

        AudiometricCalibration.PushCalibrationValue(targetLevelSPL, AudiometricCalibration.CalibrationSet.Band, frequency, currentCalibrationChannel, refinedAttenuation);

        completed = true;
    }

    /// <summary>
    /// One broadband step per ear: a 2000–14000 Hz band with no center frequency, played at the
    /// reference attenuation from the broadband table and stored in the Broadband set.
    /// </summary>
    private async void MeasureBroadbandLevel()
    {
        PodReferenceCalibration.AttenuatorSetting attenuatorSetting = PodReferenceCalibration.GetBroadbandAttenuatorSettingForRefLevel();
        double targetLevelSPL = attenuatorSetting.refLevelSPL;
        double referenceAttenuation = attenuatorSetting.attenuation;

        const double frequency = 2000d; //the Broadband is 2-14k, so this needs to be matched.

        instructionsText.text = string.Format(platformStringInLineLocalizable.TryGetLocalizedText(out string measuringText, "measuring-broadband") ? measuringText : "Measuring Broadband {0}dB", targetLevelSPL);
        completed = false;
        stageTimer = Time.time + MEASURE_SLM_TIMEOUT;

        // NaN center with explicit edges; the narrowband steps set all three fields again for the
        // next ear, so these values do not carry over.
        calibrationBandStim.CenterFrequency = Double.NaN;
        calibrationBandStim.LowerFrequency = 2000;
        calibrationBandStim.UpperFrequency = 14000;
        calibrationBandStim.PresentationChannel = currentCalibrationChannel;

        calibrationBandStim.TargetRMS = CALIBRATION_TARGET_RMS;
        await clipPlayer.PlayStreamWithAttenuationAsync(calibrationBandSound.BuildStream(true), referenceAttenuation, referenceAttenuation, false);
        
        double measuredLevelSPL = await soundLevelMeter.GetBroadBandLevelSPL(MEASURE_SLM_TIME, calibrationCancellationSource.Token);
        await StopToneAsync();

        if (calibrationCancellationSource?.IsCancellationRequested ?? true)
        {
            errorText = $"Failed to receive measurement from SLM";
            newPhase = Phase.DisplayError;
            return;
        }

        double measuredErrorDb = measuredLevelSPL - targetLevelSPL;
        double refinedAttenuation = referenceAttenuation + measuredErrorDb;
                
        Debug.Log($"Broadband {targetLevelSPL}db SPL -> Measured {measuredLevelSPL}dB SPL, Attenuation = {refinedAttenuation}");

        // Stored under the fixed 2000 Hz key, which ValidateBroadbandLevel uses for its estimate
        // as well.
        AudiometricCalibration.PushCalibrationValue(targetLevelSPL, AudiometricCalibration.CalibrationSet.Broadband, frequency, currentCalibrationChannel, refinedAttenuation);

        completed = true;

    }


    /// <summary>
    /// Plays the oscillator at the attenuation the stored calibration predicts for the requested
    /// level and records what the meter actually reads. No refined value is computed; the target,
    /// the attenuation used and the measured level are stored together for comparison.
    /// </summary>
    private async void ValidateOscillatorToneLevel(double frequency, double levelSPL)
    {
        instructionsText.text = string.Format(platformStringInLineLocalizable.TryGetLocalizedText(out string validatingText, "validating-oscillator") ? validatingText : "Validating Osc {0}Hz, {1}dB", frequency, levelSPL);
        completed = false;
        stageTimer = Time.time + MEASURE_SLM_TIMEOUT;

        calibrationToneStim.Frequency = frequency;
        calibrationToneStim.PresentationChannel = currentCalibrationChannel;

        Debug.Log($"Validating {currentCalibrationChannel} Tone {frequency}Hz, {levelSPL}dB SPL");

        const AudiometricCalibration.Source source = AudiometricCalibration.Source.Calibrated;
        BGC.Audio.AudioChannel channel = currentCalibrationChannel;
        // Estimated from the Calibrated source for this frequency, level and ear.
        double expectedAttenuation = AudiometricCalibration.EstimateOscillatorAttenuation(source, frequency, levelSPL, channel);

        // A negative attenuation means the requested level lies beyond the output; the step is
        // marked done without playing, so the run moves on and that frequency gets no validation
        // point.
        if (expectedAttenuation < 0)
        {
            completed = true;
            Debug.LogWarning($"Skipping validation of {frequency}Hz, {levelSPL}dB SPL because it exceeds output");
            return;
        }

        OscillatorPresentation presentation = GetOscillatorPresentation(frequency, expectedAttenuation);
        await clipPlayer.PlayOscillatorStimulusAsync(presentation);

        double measuredLevelSPL = await soundLevelMeter.GetToneLevelSPL(frequency, MEASURE_SLM_TIME, calibrationCancellationSource.Token);
        await StopToneAsync();

        if (calibrationCancellationSource?.IsCancellationRequested ?? true)
        {
            errorText = $"Failed to receive measurement from SLM";
            newPhase = Phase.DisplayError;
            return;
        }

        // A NaN reading stores nothing but still completes the step, leaving no point for that
        // frequency and ear.
        if (!double.IsNaN(measuredLevelSPL))
        {
            Debug.Log($"Osc {frequency}Hz, {levelSPL}dB HL, Expected Attenuation = {expectedAttenuation} -> {measuredLevelSPL}dB SPL");
            AudiometricCalibration.PushOscillatorValidationValue(levelSPL, frequency, currentCalibrationChannel, expectedAttenuation, measuredLevelSPL);
        }

        completed = true;
    }
    /// <summary>
    /// Validation counterpart of MeasureToneLevel: plays the pure tone at the attenuation estimated
    /// from the Tone calibration set and stores target, attenuation and measured level.
    /// </summary>
    private async void ValidateToneLevel(double frequency, double levelSPL)
    {
        instructionsText.text = string.Format(platformStringInLineLocalizable.TryGetLocalizedText(out string validatingText, "validating-tone") ? validatingText : "Validating {0}Hz, {1}dB", frequency, levelSPL);
        completed = false;
        stageTimer = Time.time + MEASURE_SLM_TIMEOUT;

        calibrationToneStim.Frequency = frequency;
        calibrationToneStim.PresentationChannel = currentCalibrationChannel;

        Debug.Log($"Validating {currentCalibrationChannel} Tone {frequency}Hz, {levelSPL}dB SPL");

        calibrationToneStim.TargetRMS = CALIBRATION_TARGET_RMS;

        const AudiometricCalibration.Source source = AudiometricCalibration.Source.Calibrated;
        const AudiometricCalibration.CalibrationSet set = AudiometricCalibration.CalibrationSet.Tone;
        BGC.Audio.AudioChannel channel = currentCalibrationChannel;
        double expectedAttenuation = AudiometricCalibration.EstimateAttenuation(source, set, frequency, levelSPL, channel);

        // Both attenuation arguments receive the estimate, matching how the calibration steps pass
        // the reference attenuation.
        await clipPlayer.PlayStreamWithAttenuationAsync(calibrationToneSound.BuildStream(true), expectedAttenuation, expectedAttenuation, false);
        double measuredLevelSPL = await soundLevelMeter.GetToneLevelSPL(frequency, MEASURE_SLM_TIME, calibrationCancellationSource.Token);
        await StopToneAsync();

        if (calibrationCancellationSource?.IsCancellationRequested ?? true)
        {
            errorText = $"Failed to receive measurement from SLM";
            newPhase = Phase.DisplayError;
            return;
        }

        if (!double.IsNaN(measuredLevelSPL))
        {
            Debug.Log($"{frequency}Hz, {levelSPL}dB HL, Attenuation = {expectedAttenuation} -> {measuredLevelSPL}dB SPL");
            AudiometricCalibration.PushValidationValue(levelSPL, AudiometricCalibration.CalibrationSet.Tone, frequency, currentCalibrationChannel, expectedAttenuation, measuredLevelSPL);
        }

        completed = true;
    }

    /// <summary>
    /// Builds the same band edges as MeasureNarrowbandLevel, so validation plays and measures
    /// exactly the band that was calibrated, at the attenuation estimated from the Band set.
    /// </summary>
    private async void ValidateNarrowbandLevel(double frequency, double levelSPL)
    {
        instructionsText.text = string.Format(platformStringInLineLocalizable.TryGetLocalizedText(out string validatingText, "validating-narrowband") ? validatingText : "Validating Narrowband {0}Hz, {1}dB", frequency, levelSPL);
        completed = false;
        stageTimer = Time.time + MEASURE_SLM_TIMEOUT;

        double factor = frequency < 8000 ? Math.Pow(2, 1.0 / 6.0) : Math.Pow(2, 1.0 / 12.0);
        double lowerFrequency = frequency / factor;
        double upperFrequency = frequency * factor;
        calibrationBandStim.CenterFrequency = frequency;
        calibrationBandStim.LowerFrequency = lowerFrequency;
        calibrationBandStim.UpperFrequency = upperFrequency;
        calibrationBandStim.PresentationChannel = currentCalibrationChannel;

        Debug.Log($"Validating {frequency}Hz, {levelSPL}dB SPL");
        
        const AudiometricCalibration.Source source = AudiometricCalibration.Source.Calibrated;
        const AudiometricCalibration.CalibrationSet set = AudiometricCalibration.CalibrationSet.Band;
        BGC.Audio.AudioChannel channel = currentCalibrationChannel;
        double expectedAttenuation = AudiometricCalibration.EstimateAttenuation(source, set, frequency, levelSPL, channel);

        calibrationBandStim.TargetRMS = CALIBRATION_TARGET_RMS;
        await clipPlayer.PlayStreamWithAttenuationAsync(calibrationBandSound.BuildStream(true), expectedAttenuation, expectedAttenuation, false);
        
        double measuredLevelSPL = await soundLevelMeter.GetNarrowBandLevelSPL(lowerFrequency, upperFrequency, MEASURE_SLM_TIME, calibrationCancellationSource.Token);
        await StopToneAsync();

        if (calibrationCancellationSource?.IsCancellationRequested ?? true)
        {
            errorText = $"Failed to receive measurement from SLM";
            newPhase = Phase.DisplayError;
            return;
        }

        if (!double.IsNaN(measuredLevelSPL))
        {
            Debug.Log($"{frequency}Hz, {levelSPL}dB HL, Attenuation = {expectedAttenuation} -> {measuredLevelSPL}dB SPL");
            AudiometricCalibration.PushValidationValue(levelSPL, AudiometricCalibration.CalibrationSet.Band, frequency, currentCalibrationChannel, expectedAttenuation, measuredLevelSPL);
        }

        completed = true;
    }

    /// <summary>
    /// Plays the fixed 2000–14000 Hz band at the attenuation estimated for the requested level and
    /// stores the meter reading in the Broadband validation set.
    /// </summary>
    private async void ValidateBroadbandLevel(double levelSPL)
    {
        instructionsText.text = string.Format(platformStringInLineLocalizable.TryGetLocalizedText(out string validatingText, "validating-broadband") ? validatingText : "Validating Broadband {0}dB", levelSPL);
        completed = false;
        stageTimer = Time.time + MEASURE_SLM_TIMEOUT;

        calibrationBandStim.CenterFrequency = Double.NaN;
        calibrationBandStim.LowerFrequency = 2000;
        calibrationBandStim.UpperFrequency = 14000;
        calibrationBandStim.PresentationChannel = currentCalibrationChannel;

        Debug.Log($"Validating Broadband, {levelSPL}dB SPL");

        const AudiometricCalibration.Source source = AudiometricCalibration.Source.Calibrated;
        const AudiometricCalibration.CalibrationSet set = AudiometricCalibration.CalibrationSet.Broadband;
        // Must match the 2000 Hz key used by MeasureBroadbandLevel for the estimate to find the
        // calibrated broadband value.
        double frequency = 2000d;
        BGC.Audio.AudioChannel channel = currentCalibrationChannel;
        double expectedAttenuation = AudiometricCalibration.EstimateAttenuation(source, set, frequency, levelSPL, channel);

        calibrationBandStim.TargetRMS = CALIBRATION_TARGET_RMS;
        await clipPlayer.PlayStreamWithAttenuationAsync(calibrationBandSound.BuildStream(true), expectedAttenuation, expectedAttenuation, false);

        double measuredLevelSPL = await soundLevelMeter.GetBroadBandLevelSPL(MEASURE_SLM_TIME, calibrationCancellationSource.Token);
        await StopToneAsync();

        if (calibrationCancellationSource?.IsCancellationRequested ?? true)
        {
            errorText = $"Failed to receive measurement from SLM";
            newPhase = Phase.DisplayError;
            return;
        }

        if (!double.IsNaN(measuredLevelSPL))
        {
            Debug.Log($"Broadband, {levelSPL}dB HL, Attenuation = {expectedAttenuation} -> {measuredLevelSPL}dB SPL");
            AudiometricCalibration.PushValidationValue(levelSPL, AudiometricCalibration.CalibrationSet.Broadband, frequency, currentCalibrationChannel, expectedAttenuation, measuredLevelSPL);
        }
        
        completed = true;
    }

    /// <summary>
    /// Applies a pending phase request: sets up buttons, texts and inputs for newPhase, performs
    /// entry work such as starting timers, finalizing results or starting the microphone, then
    /// commits newPhase to phase and clears the request. Branches that return early skip the
    /// commit, so newPhase stays set and is handled again on the next Update.
    /// </summary>
    private void HandleNewPhase()
    {
        // MAX means no pending change, which is the case on most frames.
        if (newPhase == Phase.MAX)
        {
            return;
        }

        string text = "";

        switch (newPhase)
        {
            // Ready enables all three start buttons and rebuilds the summary panel; Validate is
            // only pressable when a calibration profile exists to validate.
            case Phase.Ready:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "pod-calibration-instructions") ? 
                                            text : "Press a button to initiate calibration";
                continueButton.interactable = true;
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "calibrate") ? 
                                            text : "Calibrate";
                cancelButton.interactable = AudiometricCalibration.HasCalibrationProfile();
                cancelButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "validate") ?
                                            text : "Validate";
                micCalibrateButton.interactable = true;
                slmChannelDropdown.transform.parent.gameObject.SetActive(false);
                ipInputField.transform.parent.gameObject.SetActive(false);
                userNameInputField.transform.parent.gameObject.SetActive(false);
                passwordInputField.transform.parent.gameObject.SetActive(false);
                InitializeCalibrationSummaryUI();
                break;
            case Phase.ConnectPod:
                // Each run gets a new cancellation source here; every later async step reads its
                // token or checks it after awaiting.
                calibrationCancellationSource = new System.Threading.CancellationTokenSource();
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "connect-pod") ?
                                            text : "Connect Pod";
                continueButton.interactable = true;
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ? 
                                            text : "Continue";
                cancelButton.interactable = true;
                cancelButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "cancel") ?
                                            text : "Cancel";
                // The mic button stays off for the whole run and comes back in Ready.
                micCalibrateButton.interactable = false;
                ShowCalibrationSummaryControls(false);
                break;
            case Phase.ConnectSLM:
                // Connection inputs are shown only while the user fills them in and hidden again
                // once connecting starts.
                slmChannelDropdown.transform.parent.gameObject.SetActive(true);
                ipInputField.transform.parent.gameObject.SetActive(true);
                userNameInputField.transform.parent.gameObject.SetActive(true);
                passwordInputField.transform.parent.gameObject.SetActive(true);
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "connect-slm-instructions") ?
                                            text : "Connect SLM and enter IP Address";
                continueButton.interactable = true;
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ? 
                                            text : "Continue";
                ShowCalibrationSummaryControls(false);
                break;
            case Phase.ConnectingPod:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "connecting-pod") ? 
                                            text : "Connecting to Pod";
                break;
            case Phase.ConnectingSLM:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "connecting-slm") ? 
                                            text : "Connecting to SLM";
                slmChannelDropdown.transform.parent.gameObject.SetActive(false);
                ipInputField.transform.parent.gameObject.SetActive(false);
                userNameInputField.transform.parent.gameObject.SetActive(false);
                passwordInputField.transform.parent.gameObject.SetActive(false);
                break;
            // Calibration and validation share the ear-setup screens; the Continue handler decides
            // which procedure follows.
            case Phase.CalibrationSetupLeft:
            case Phase.ValidationSetupLeft:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "prepare-left-headphone") ? 
                                            text : "Prepare Left (Black) headphone";
                continueButton.interactable = true;
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ? 
                                            text : "Continue";
                calibrationChannelText.transform.parent.gameObject.SetActive(true);
                calibrationChannelText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "Left") ? 
                                            text : "Left";
                break;
            case Phase.CalibrationSetupRight:
            case Phase.ValidationSetupRight:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "prepare-right-headphone") ?
                                            text : "Prepare Right (Red) headphone";
                continueButton.interactable = true;
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ? 
                                            text : "Continue";
                calibrationChannelText.transform.parent.gameObject.SetActive(true);
                calibrationChannelText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "Right") ?
                                            text : "Right";
                break;
            case Phase.CalibrationComplete:
                // Results are finalized before the source is cancelled and the dialog shown; the
                // dialog's OK, like Continue, leads back to Ready.
                AudiometricCalibration.FinalizeCalibrationResults();
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "complete") ?
                                            text : "Complete";
                calibrationChannelText.transform.parent.gameObject.SetActive(false);
                continueButton.interactable = true;
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ?
                                            text : "Continue";
                // No step is running at this point; cancelling and nulling the source closes the
                // run so any late callback takes the cancelled path.
                calibrationCancellationSource?.Cancel();
                calibrationCancellationSource?.Dispose();
                calibrationCancellationSource = null;
                ModalDialog.ShowCustomSimpleModal(platformStringInLineLocalizable.TryGetLocalizedText(out text, "calibration-complete-header") ?
                                                    text : "Calibration Complete",
                                                  platformStringInLineLocalizable.TryGetLocalizedText(out text, "calibration-complete-body") ?
                                                    text : "Calibration completed successfully.",
                                                  platformStringInLineLocalizable.TryGetLocalizedText(out text, "ok") ?
                                                    text : "OK",
                                                  "", "", _ =>                                         
                                                  {                                                     
                                                        newPhase = Phase.Ready;                         
                                                  });
                break;
            case Phase.CalibrateLeft:
            case Phase.CalibrateRight:
                // Entering an ear: pick the channel and restart at the first oscillator frequency.
                currentCalibrationChannel = newPhase == Phase.CalibrateLeft ? BGC.Audio.AudioChannel.Left : BGC.Audio.AudioChannel.Right;
                calibrationPhase = CalibrationPhase.Oscillator;
                frequencyIndex = 0;
                completed = true; // Technically the previous phase is completed, this just starts the next measurement
                break;
            case Phase.ValidateLeft:
            case Phase.ValidateRight:
                currentCalibrationChannel = newPhase == Phase.ValidateLeft ? BGC.Audio.AudioChannel.Left : BGC.Audio.AudioChannel.Right;
                calibrationPhase = CalibrationPhase.Oscillator;
                frequencyIndex = 0;
                completed = true; // Technically the previous phase is completed, this just starts the next measurement
                break;
            case Phase.ValidationComplete:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "complete") ?
                                            text : "Complete";
                calibrationChannelText.transform.parent.gameObject.SetActive(false);
                continueButton.interactable = true;
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ?
                                            text : "Continue";
                calibrationCancellationSource?.Cancel();
                calibrationCancellationSource?.Dispose();
                calibrationCancellationSource = null;
                // Validation results are finalized here and summarised in a dialog whose OK
                // returns to Ready.
                HandleValidationResults(AudiometricCalibration.FinalizeValidationResults());
                break;
            case Phase.MicCalibrationSetup:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "prepare-mic-calibration") ?
                                            text : "Prepare Mic Calibration";
                // The default level and the Average type are restored every time setup is entered,
                // discarding the previous run's choices.
                micCalibrationLevel = MIC_CALIBRATION_LEVEL;
                micCalibrationInputField.transform.parent.gameObject.SetActive(true);
                micCalibrationInputField.text = micCalibrationLevel.ToString();
                micCalibrationTypeDropdown.transform.parent.gameObject.SetActive(true);
                micCalibrationTypeDropdown.value = (int)MicCalibrationType.Average;
                continueButton.interactable = true;
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ?
                                            text : "Continue";
                cancelButton.interactable = true;
                break;
            case Phase.MicCalibrationReading:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "recording") ?
                                            text : "Recording";
                micCalibrationInputField.transform.parent.gameObject.SetActive(false);
                micCalibrationTypeDropdown.transform.parent.gameObject.SetActive(false);

                // On bad input this requests DisplayError and returns before the commit, so phase
                // stays MicCalibrationSetup and DisplayError is applied on the next Update.
                if (!double.TryParse(micCalibrationInputField.text, out micCalibrationLevel))
                {
                    errorText = "Mic calibration level is not a number";
                    newPhase = Phase.DisplayError;
                    return;
                }
                micCalibrationType = (MicCalibrationType)micCalibrationTypeDropdown.value;

                // PrepareMic runs as a coroutine because it yields on the permission request; it
                // requests MicCalibrationRecording or DisplayError itself.
                StartCoroutine(PrepareMic());
                // Both buttons stay disabled through reading and recording, so the mic run cannot
                // be cancelled once the microphone check starts.
                continueButton.interactable = false;
                cancelButton.interactable = false;
                break;
            case Phase.MicCalibrationRecording:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "recording") ?
                                            text : "Recording";
                
                // One second is added to the recording length, so Update moves on six seconds
                // after recording starts.
                stageTimer = Time.time + MIC_RECORD_TIME + 1;
                continueButton.interactable = false;
                cancelButton.interactable = false;

                // Non-looping clip of MIC_RECORD_TIME seconds from the chosen device, at the
                // sample rate PrepareMic found.
                recordingClip = Microphone.Start(microphoneName, false, MIC_RECORD_TIME, micFrequency);
                break;
            case Phase.MicCalibrationComplete:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "complete") ?
                                            text : "Complete";
                continueButton.interactable = true;
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "finish") ?
                                            text : "Finish";
                cancelButton.interactable = false;
                
                // GetRecordingSamples also stops the microphone and destroys the clip, so the clip
                // cannot be read a second time.
                float[] samples = GetRecordingSamples();

                // Clipped audio shows a message and submits nothing; otherwise the band power is
                // measured and submitted with the user's level. Either way the phase stays
                // MicCalibrationComplete until Continue.
                bool isClipping = PowerSpectralDensity.IsClipped(samples, 0.95f, 0.25f);
                
                if(isClipping)
                {
                    ModalDialog.ShowSimpleModal(ModalDialog.Mode.Message,
                                            platformStringInLineLocalizable.TryGetLocalizedText(out string clippingErrorHeaderText, "clipping-detected-header") ?
                                                clippingErrorHeaderText : "Clipping Detected",
                                            platformStringInLineLocalizable.TryGetLocalizedText(out string clippingErrorBodyText, "clipping-detected-body") ?
                                                clippingErrorBodyText : "Clipping was detected in the microphone audio.\nThe calibration cannot be used.");
                }
                else
                {
                    micMeasuredPower = GetBroadbandPower(samples);

                    AudiometricCalibration.SubmitMicCalibrationOffset(micMeasuredPower, micCalibrationLevel, double.NaN); //We do not use cross-correlation techniques in this calibration
                }
                
                break;
            // A confirmed cancel shows its own message; any other error is logged and shown with
            // the error prefix. Both paths end the run, drop the current mode's partial results
            // and hide every input.
            case Phase.DisplayError:
                if (errorIsCancellation)
                {
                    instructionsText.text = errorText;
                    errorIsCancellation = false;
                }
                else
                {
                    Debug.LogError($"Unexpected Calibration Error: {errorText}");
                    instructionsText.text = string.Format(platformStringInLineLocalizable.TryGetLocalizedText(out text, "calibration-error-format") ? text : "Calibration Error: {0}", errorText);
                }
                continueButton.interactable = true;
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "finish") ?
                                            text : "Finish";
                cancelButton.interactable = false;
                cancelButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "cancel") ?
                                            text : "Cancel";
                calibrationCancellationSource?.Cancel();
                calibrationCancellationSource?.Dispose();
                calibrationCancellationSource = null;
                switch (calibrationMode)
                {
                    case CalibrationMode.Validation: // drop any validation results that may have been generated before the error occurred.
                        AudiometricCalibration.DropValidationResults();
                        break;
                    case CalibrationMode.Calibration: // drop any calibration results that may have been generated before the error occurred.
                        AudiometricCalibration.DropCalibrationResults();
                        break;
                    case CalibrationMode.MicCalibration: // There are no results to drop.
                        break;
                    default:
                        Debug.LogError($"Unexpected CalibrationMode: {calibrationMode}");
                        return;
                }
                slmChannelDropdown.transform.parent.gameObject.SetActive(false);
                ipInputField.transform.parent.gameObject.SetActive(false);
                userNameInputField.transform.parent.gameObject.SetActive(false);
                passwordInputField.transform.parent.gameObject.SetActive(false);
                calibrationChannelText.transform.parent.gameObject.SetActive(false);
                micCalibrationInputField.transform.parent.gameObject.SetActive(false);
                micCalibrationTypeDropdown.transform.parent.gameObject.SetActive(false);
                break;
            case Phase.MAX:
            default:
                Debug.LogError($"Unexpected New Calibration Phase: {phase}");
                return;
        }
        
        // Committed only after all entry work has run, so Update's switch sees the new phase in
        // the same frame.
        phase = newPhase;
        newPhase = Phase.MAX;
    }
    
    /// <summary>
    /// Coroutine that asks for microphone permission, fails the run when permission or devices are
    /// missing, then picks a device and its maximum sample rate and requests
    /// MicCalibrationRecording.
    /// </summary>
    private IEnumerator PrepareMic()
    {
        // The Application will ask for user authorization at the beginning of the coroutine.
        yield return Application.RequestUserAuthorization(UserAuthorization.Microphone);
        
        bool authorized = Application.HasUserAuthorization(UserAuthorization.Microphone);
        
        // Denied permission is reported ahead of a missing device, each with its own message.
        if(!authorized || Microphone.devices.Length == 0)
        {
            if(!authorized)
            {
                Debug.LogError($"Unable to monitor ambient noise because of a lack of microphone permission");
                errorText = "Unable to monitor ambient noise because of a lack of microphone permission";
            }
            else
            {
                Debug.LogError($"Unable to monitor ambient noise because of a lack of microphone");
                errorText = "Unable to monitor ambient noise because of a lack of microphone";
            }

            newPhase = Phase.DisplayError;
            yield break;
        }

        // Takes the first device whose name does not contain the given marker; FirstOrDefault
        // yields null when every device contains it.
        microphoneName = Microphone.devices.FirstOrDefault(x => !x.Contains("BRIRIZA_WPOD"));
        Debug.Log($"Using microphone: {microphoneName}");

        // The request is only applied at the next Update, and the rest of this coroutine runs
        // before then without yielding, so micFrequency is set before Microphone.Start reads it.
        newPhase = Phase.MicCalibrationRecording;

        Microphone.GetDeviceCaps(microphoneName, out int minFreq, out int maxFreq);
        micFrequency = maxFreq;
        Debug.Log($"Microphone frequency range: {minFreq}Hz - {maxFreq}Hz. Using {micFrequency}Hz");
    }


    /// <summary>
    /// Copies the whole recorded clip into a float array, keeps only the first channel of stereo
    /// audio, then stops the microphone and destroys the clip so the next recording starts from a
    /// new one.
    /// </summary>
    private float[] GetRecordingSamples()
    {
        // GetData fills interleaved samples for all channels, so the buffer holds samples ×
        // channels floats; e.g. 5 s at 48000 Hz stereo is 480000 values.
        float[] samples = new float[recordingClip.samples * recordingClip.channels];

        recordingClip.GetData(samples, 0);

        if (recordingClip.channels == 2)
        {
            float[] originalSamples = samples;
            samples = new float[originalSamples.Length / 2];
            for (int i = 0; i < samples.Length; i++)
            {
                // Even indices hold the first channel of each interleaved frame; the result has
                // half the length, e.g. 240000 samples.
                samples[i] = originalSamples[2 * i];
            }
        }

        Microphone.End(null); // Logically, this would be the microphone device based on microphoneName.
        // The clip object is destroyed and the field nulled, so no later code reads the destroyed
        // clip.
        Destroy(recordingClip);
        recordingClip = null;

        return samples;
    }
    
    /// <summary>
    /// Splits the samples into band powers with PowerSpectralDensity.Decompose, discards non-finite
    /// bands, and returns their maximum or their mean depending on the chosen type.
    /// </summary>
    private double GetBroadbandPower(float[] samples)
    {
        double[] powers = PowerSpectralDensity.Decompose(samples, 12, 50);

        if (micCalibrationType == MicCalibrationType.Maximum)
        {
            // If no finite value remains, LINQ's Max and Average throw on the empty sequence.
            return powers.Where(power => double.IsFinite(power))
                         .Max();
        }

        return powers.Where(power => double.IsFinite(power))
                     .Average();
    }
    
    /// <summary>
    /// Summarises finalized validation results per stimulus set: the mean absolute difference
    /// between attempted and measured level over every non-NaN left and right reading, plus the
    /// single worst reading for oscillator, pure tone and narrowband. The results go into a dialog
    /// whose OK returns to Ready.
    /// </summary>
    private void HandleValidationResults(ValidationResults validationResults)
    {
        // Create Header/status messages
        string oscWorst = "";
        string oscError = "";
        string ptWorst = "";
        string ptError = "";
        string nbWorst = "";
        string nbError = "";
        string bbError = "";
        // Shared by both ears within a set, so each worst string names the one ear and frequency
        // with the largest delta in that set.
        double worstDelta = 0;

        double currentAverageSum = 0;
        int currentAverageNum = 0;
        
        // Get Validation Stats from Oscillator
        foreach (var frequencyValidation in validationResults.Oscillator.Points)
        {
            foreach (var levelValidation in frequencyValidation.Levels.Points)
            {
                if (!double.IsNaN(levelValidation.LeftLevelSPL))
                {
                    // Absolute difference, so 1.5 dB too loud and 1.5 dB too quiet count the same.
                    // E.g. attempted 70, left 71.5 and right 69 give deltas 1.5 and 1, and both go
                    // into the set average.
                    double currentDelta = Math.Abs(levelValidation.AttemptedLevelSPL - levelValidation.LeftLevelSPL);
                    // Strictly greater, so on equal deltas the first reading found stays the
                    // worst.
                    if (currentDelta > worstDelta)
                    {
                        worstDelta = currentDelta;
                        oscWorst = $"Left {frequencyValidation.Frequency} Hz {levelValidation.AttemptedLevelSPL:0.##}dB HL. {worstDelta:0.##}dB Delta";
                    }

                    currentAverageSum += currentDelta;
                    currentAverageNum++;
                }

                if (!double.IsNaN(levelValidation.RightLevelSPL))
                {
                    double currentDelta = Math.Abs(levelValidation.AttemptedLevelSPL - levelValidation.RightLevelSPL);
                    if (currentDelta > worstDelta)
                    {
                        worstDelta = currentDelta;
                        oscWorst = $"Right {frequencyValidation.Frequency} Hz {levelValidation.AttemptedLevelSPL:0.##}dB HL. {worstDelta:0.##}dB Delta";
                    }

                    currentAverageSum += currentDelta;
                    currentAverageNum++;
                }
            }
        }
        // Average over every counted reading, e.g. deltas 1.5 and 1 give 1.25 dB; with no non-NaN
        // readings this is 0 / 0, which is NaN in double arithmetic.
        oscError = $"{(currentAverageSum / currentAverageNum):0.##}dB";
        currentAverageSum = 0;
        currentAverageNum = 0;
        // Reset before the next set so each set reports its own worst reading.
        worstDelta = 0;

        // Get Validation stats from Puretone
        foreach (var frequencyValidation in validationResults.PureTone.Points)
        {
            foreach (var levelValidation in frequencyValidation.Levels.Points)
            {
                if (!double.IsNaN(levelValidation.LeftLevelSPL))
                {
                    double currentDelta = Math.Abs(levelValidation.AttemptedLevelSPL - levelValidation.LeftLevelSPL);
                    if (currentDelta > worstDelta)
                    {
                        worstDelta = currentDelta;
                        ptWorst = $"Left {frequencyValidation.Frequency} Hz {levelValidation.AttemptedLevelSPL:0.##}dB HL. {worstDelta:0.##}dB Delta";
                    }

                    currentAverageSum += currentDelta;
                    currentAverageNum++;
                }

                if (!double.IsNaN(levelValidation.RightLevelSPL))
                {
                    double currentDelta = Math.Abs(levelValidation.AttemptedLevelSPL - levelValidation.RightLevelSPL);
                    if (currentDelta > worstDelta)
                    {
                        worstDelta = currentDelta;
                        ptWorst = $"Right {frequencyValidation.Frequency} Hz {levelValidation.AttemptedLevelSPL:0.##}dB HL. {worstDelta:0.##}dB Delta";
                    }

                    currentAverageSum += currentDelta;
                    currentAverageNum++;
                }
            }
        }

        ptError = $"{(currentAverageSum / currentAverageNum):0.##}dB";
        currentAverageSum = 0;
        currentAverageNum = 0;
        worstDelta = 0;

        // Get Validation stats from Narrowband
        foreach (var frequencyValidation in validationResults.Narrowband.Points)
        {
            foreach (var levelValidation in frequencyValidation.Levels.Points)
            {
                if (!double.IsNaN(levelValidation.LeftLevelSPL))
                {
                    double currentDelta = Math.Abs(levelValidation.AttemptedLevelSPL - levelValidation.LeftLevelSPL);
                    if (currentDelta > worstDelta)
                    {
                        worstDelta = currentDelta;
                        nbWorst = $"Left {frequencyValidation.Frequency} Hz {levelValidation.AttemptedLevelSPL:0.##}dB SPL. {worstDelta:0.##}dB Delta";
                    }

                    currentAverageSum += currentDelta;
                    currentAverageNum++;
                }

                if (!double.IsNaN(levelValidation.RightLevelSPL))
                {
                    double currentDelta = Math.Abs(levelValidation.AttemptedLevelSPL - levelValidation.RightLevelSPL);
                    if (currentDelta > worstDelta)
                    {
                        worstDelta = currentDelta;
                        nbWorst = $"Right {frequencyValidation.Frequency} Hz {levelValidation.AttemptedLevelSPL:0.##}dB SPL. {worstDelta:0.##}dB Delta";
                    }

                    currentAverageSum += currentDelta;
                    currentAverageNum++;
                }
            }
        }

        nbError = $"{(currentAverageSum / currentAverageNum):0.##}dB";
        currentAverageSum = 0;
        currentAverageNum = 0;
        
        // Get Validation stats from Broadband
        foreach (var levelValidation in validationResults.Broadband.Points)
        {
            // Broadband has a single level list without frequencies, so only its average delta is
            // computed.
            if (!double.IsNaN(levelValidation.LeftLevelSPL))
            {
                currentAverageSum += Math.Abs(levelValidation.AttemptedLevelSPL - levelValidation.LeftLevelSPL);
                currentAverageNum++;
            }

            if (!double.IsNaN(levelValidation.RightLevelSPL))
            {
                currentAverageSum += Math.Abs(levelValidation.AttemptedLevelSPL - levelValidation.RightLevelSPL);
                currentAverageNum++;
            }
        }

        bbError = $"{(currentAverageSum / currentAverageNum):0.##}dB";
        // Format slots 0–3 take the averages and 4–6 the worst readings, so a localized body must
        // keep the same order.
        ModalDialog.ShowCustomSimpleModal(platformStringInLineLocalizable.TryGetLocalizedText(out string validationCompleteHeaderText, "validation-complete-header") ?
                                            validationCompleteHeaderText : "Validation Complete",
                                          string.Format(platformStringInLineLocalizable.TryGetLocalizedText(out string validationCompleteBodyText, "validation-complete-body") ?
                                            validationCompleteBodyText : "Average Oscillator Delta: {0}\nAverage Puretone Delta: {1}\nAverage Narrowband Delta: {2}\nAverage Broadband Delta: {3}\nWorst Oscillator: {4}\nWorst Puretone: {5}\nWorst Narrowband: {6}",
                                                        oscError, ptError, nbError, bbError, oscWorst, ptWorst, nbWorst),
                                          platformStringInLineLocalizable.TryGetLocalizedText(out string okButtonText, "ok") ?
                                            okButtonText : "OK",
                                          "", "", _ =>
                                          {
                                            newPhase = Phase.Ready;
                                          });
    }

    /// <summary>
    /// Accepts a dotted IPv4 form: exactly four parts separated by '.', each parsing as an int from
    /// 0 to 255. Three parts, an empty part or a part of 256 fail.
    /// </summary>
    private static bool VerifyIPAddress(string ipAddress)
    {
        if (string.IsNullOrWhiteSpace(ipAddress)) return false;

        string[] parts = ipAddress.Split('.');
        if (parts.Length != 4) return false;

        foreach (string part in parts)
        {
            // int.TryParse with default settings also accepts surrounding spaces and a leading
            // sign, so ' 7' and '+7' both pass as 7.
            if (!int.TryParse(part, out int value)) return false;
            if (value < 0 || value > 255) return false;
        }

        return true;
    }

    /// <summary>
    /// Rebuilds the summary area in order: threshold text, dropdown contents, the three error
    /// summaries, then shows the controls. It is called on entering Ready.
    /// </summary>
    private void InitializeCalibrationSummaryUI()
    {
        UpdateCalibrationError();
        InitializeCalibrationFileDropdown();
        UpdateCalibrationSummaries();
        ShowCalibrationSummaryControls(true);
    }

    /// <summary>
    /// Shows the stored threshold to two decimals and recomputes the summaries, since each summary
    /// flags entries at or above that threshold.
    /// </summary>
    private void UpdateCalibrationError()
    {
        calibrationErrorInputField.text = AudiometricCalibration.GetCalibrationErrorThreshold().ToString("0.##");
        UpdateCalibrationSummaries();
    }

    /// <summary>
    /// Shows or hides every summary control through its parent object; they are hidden for the
    /// whole run and shown again in Ready.
    /// </summary>
    private void ShowCalibrationSummaryControls(bool show)
    {
        calibrationErrorInputField.transform.parent.gameObject.SetActive(show);
        calibrationFileDropdown.transform.parent.gameObject.SetActive(show);
        calibrationCompareFileDropdown.transform.parent.gameObject.SetActive(show);
        calibrationErrorText.transform.parent.gameObject.SetActive(show);
        comparisonErrorText.transform.parent.gameObject.SetActive(show);
        validationErrorText.transform.parent.gameObject.SetActive(show);
    }

    /// <summary>
    /// Stores a parsed threshold rounded to two decimals, then always redisplays the stored value;
    /// empty or non-numeric text leaves the threshold unchanged and restores the field.
    /// </summary>
    private void CalibrationErrorChanged(string text)
    {
        if (text != null && text != "" && double.TryParse(text, out double result))
        {
            // Round to two decimal places
            result = Math.Round(result * 100 + 0.0001) / 100;
            // The 0.0001 offset pushes exact halves upward where Math.Round's default would round
            // to even: 1.125 becomes 112.5001, then 113, then 1.13 rather than 1.12.
            AudiometricCalibration.SetCalibrationErrorThreshold(result);
        }
        UpdateCalibrationError();
    }

    /// <summary>
    /// Refills both dropdowns from history: the file dropdown gets only complete profiles, with the
    /// map recording their history indices, while the compare dropdown gets every profile. It then
    /// selects the active profile and, for comparison, the remembered date, else the history entry
    /// after the active one, else the first.
    /// </summary>
    private void InitializeCalibrationFileDropdown()
    {
        calibrationFileDropdown.ClearOptions();
        calibrationCompareFileDropdown.ClearOptions();
        calibrationIndexToHistoricIndexMap.Clear();

        int numCalibrationFiles = AudiometricCalibration.NumHistoricCalibrationProfiles();
        // With no history both dropdowns stay empty and no value is set; the comparison summary
        // then shows n/a.
        if (numCalibrationFiles == 0)
        {
            return;
        }

        int selectedIndex = -1;
        int selectedCompareIndex = -1;
        for (int i = 0; i < numCalibrationFiles; i++)
        {
            DateTime date = AudiometricCalibration.GetHistoricCalibrationDate(i);

            if (AudiometricCalibration.IsHistoricCalibrationComplete(i))
            {
                // The key is the option's position before it is added, i.e. its index in the file
                // dropdown.
                calibrationIndexToHistoricIndexMap[calibrationFileDropdown.options.Count] = i;
                calibrationFileDropdown.options.Add(new Dropdown.OptionData($"{date}"));
            }
            
            calibrationCompareFileDropdown.options.Add(new Dropdown.OptionData($"{date}"));

            if (AudiometricCalibration.IsSelectedHistoricCalibrationProfile(i))
            {
                // Uses the count after any addition, so for a complete active profile this is the
                // index of the entry just added.
                selectedIndex = calibrationFileDropdown.options.Count - 1;
            }

            // The comparison is remembered by date rather than index, so the choice survives
            // rebuilds that shift indices; the initial UnixEpoch value matches only a profile
            // carrying that date.
            if (date == compareCalibrationDate)
            {
                selectedCompareIndex = i;
            }
        }
        // Falls back to the first entry when the active profile was not found.
        if (selectedIndex >= 0 && selectedIndex < calibrationFileDropdown.options.Count)
        {
            calibrationFileDropdown.value = selectedIndex;
        }
        else
        {
            calibrationFileDropdown.value = 0;
        }
        calibrationFileDropdown.RefreshShownValue();

        if (selectedCompareIndex >= 0 && selectedCompareIndex < calibrationCompareFileDropdown.options.Count)
        {
            calibrationCompareFileDropdown.value = selectedCompareIndex;
        }
        else if (selectedIndex >= 0 && selectedIndex + 1 < calibrationFileDropdown.options.Count)
        {
            // Translates the file dropdown index to a history index, and the compare dropdown
            // lists all of history, so +1 is the next historic profile. E.g. three complete
            // profiles with the first active and no remembered date: compare selects index 1.
            int selectedIndexInHistory = calibrationIndexToHistoricIndexMap[selectedIndex];
            if (selectedIndexInHistory + 1 < calibrationCompareFileDropdown.options.Count)
            {
                calibrationCompareFileDropdown.value = selectedIndexInHistory + 1;
            }
            else
            {
                calibrationCompareFileDropdown.value = 0;
            }
        }
        else
        {
            calibrationCompareFileDropdown.value = 0;
        }
        calibrationCompareFileDropdown.RefreshShownValue();
    }

    /// <summary>
    /// Makes the chosen complete profile the active custom calibration and refreshes all three
    /// summaries.
    /// </summary>
    private void CalibrationFileChanged(int newIndex)
    {
        // We only display an entry if it is complete, so we look it up here.
        AudiometricCalibration.SetCustomCalibration(calibrationIndexToHistoricIndexMap[newIndex]);
        UpdateCalibrationSummaries();
    }

    private void CalibrationCompareFileChanged(int newIndex)
    {
        // Remembers the date so InitializeCalibrationFileDropdown can reselect this entry after a
        // rebuild; the index is already a history index because the compare dropdown lists every
        // profile.
        compareCalibrationDate = AudiometricCalibration.GetHistoricCalibrationDate(newIndex);
        UpdateHistoricCompareCalibrationSummary();
    }

    /// <summary>
    /// Recomputes the current, comparison and validation error texts, each against the stored
    /// threshold.
    /// </summary>
    private void UpdateCalibrationSummaries()
    {
        UpdateCurrentCalibrationSummary();
        UpdateHistoricCompareCalibrationSummary();
        UpdateValidationSummary();
    }

    /// <summary>
    /// Shows n/a first and replaces it only when an active profile exists.
    /// </summary>
    private void UpdateCurrentCalibrationSummary()
    {
        calibrationErrorText.text = platformStringInLineLocalizable.TryGetLocalizedText(out string naString, "n/a") ? naString : "n/a";

        var profile = AudiometricCalibration.GetCustomCalibration();
        if (profile == null)
        {
            return;
        }

        var viewModel = new ViewPodSingleCalibration(profile);

        calibrationErrorText.text = GetErrorString(viewModel);
    }

    private void UpdateHistoricCompareCalibrationSummary()
    {
        comparisonErrorText.text = platformStringInLineLocalizable.TryGetLocalizedText(out string naString, "n/a") ? naString : "n/a";

        // Without any history there is nothing to compare, so the text stays n/a.
        if (calibrationCompareFileDropdown.options.Count == 0)
        {
            return;
        }

        var currentProfile = AudiometricCalibration.GetCustomCalibration();
        var compareProfile = AudiometricCalibration.GetHistoricCalibrationProfile(calibrationCompareFileDropdown.value);

        // Both the active profile and the comparison profile are needed; otherwise n/a stays.
        if (currentProfile == null || compareProfile == null)
        {
            return;
        }
        var viewModel = new ViewPodCompareCalibration(currentProfile, compareProfile);
        comparisonErrorText.text = GetErrorString(viewModel);
    }

    private void UpdateValidationSummary()
    {
        validationErrorText.text = platformStringInLineLocalizable.TryGetLocalizedText(out string naString, "n/a") ? naString : "n/a";

        var validationResults = AudiometricCalibration.GetValidationResults();
        // n/a stays when no validation results are held.
        if (validationResults == null)
        {
            return;
        }

        var viewModel = new ViewPodValidation(validationResults);
        validationErrorText.text = GetErrorString(viewModel);
    }

    /// <summary>
    /// Lists every entry whose largest error reaches the threshold, grouped as pure tone,
    /// narrowband, oscillator and broadband, or returns None. E.g. with a 3 dB threshold, a
    /// pure-tone 1000 Hz error of 3.2 dB and nothing else gives 'PT 1000Hz'.
    /// </summary>
    private static string GetErrorString(IViewPodCalibration viewPodCalibration)
    {
        double threshold = AudiometricCalibration.GetCalibrationErrorThreshold();
        List<string> badFrequencies = new List<string>();
        foreach (var frequency in viewPodCalibration.GetFrequencies(FrequencySource.PureTone))
        {
            // At or above counts as bad, so an error exactly equal to the threshold is listed.
            if (viewPodCalibration.GetLargestError(FrequencySource.PureTone, frequency) >= threshold)
            {
                badFrequencies.Add($"PT {frequency}Hz");
            }
        }

        foreach (var frequency in viewPodCalibration.GetFrequencies(FrequencySource.NarrowBand))
        {
            if (viewPodCalibration.GetLargestError(FrequencySource.NarrowBand, frequency) >= threshold)
            {
                badFrequencies.Add($"NB {frequency}Hz");
            }
        }

        foreach (var frequency in viewPodCalibration.GetFrequencies(FrequencySource.Oscillator))
        {
            if (viewPodCalibration.GetLargestError(FrequencySource.Oscillator, frequency) >= threshold)
            {
                badFrequencies.Add($"Osc {frequency}Hz");
            }
        }

        // Broadband has no frequency list and is queried once with frequency 0.
        if (viewPodCalibration.GetLargestError(FrequencySource.BroadBand, 0) >= threshold)
        {
            badFrequencies.Add($"Broadband");
        }

        return badFrequencies.Count <= 0 ? "None" : string.Join(", ", badFrequencies);
    }
    
    /// <summary>
    /// Called on localization changes: re-applies the localized texts for the current phase only,
    /// leaving button states alone, then rebuilds the summaries so their n/a text follows the new
    /// language. Measurement phases are not listed; their instruction text changes at the next
    /// step.
    /// </summary>
    private void UpdateLocalizedElements()
    {
        string text = "";
        switch (phase)
        {
            case Phase.Ready:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "pod-calibration-instructions") ? 
                                            text : "Press a button to initiate calibration";
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "calibrate") ? 
                                            text : "Calibrate";

                cancelButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "validate") ?
                                            text : "Validate";
                break;
            case Phase.ConnectPod:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "connect-pod") ?
                                            text : "Connect Pod";
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ? 
                                            text : "Continue";
                cancelButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "cancel") ?
                                            text : "Cancel";
                break;
            case Phase.ConnectSLM:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "connect-slm-instructions") ?
                                            text : "Connect SLM and enter IP Address";
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ?
                                            text : "Continue";
                break;
            case Phase.ConnectingPod:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "connecting-pod") ? 
                                            text : "Connecting to Pod";
                break;
            case Phase.ConnectingSLM:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "connecting-slm") ?
                                            text : "Connecting to SLM";
                break;
            case Phase.CalibrationSetupLeft:
            case Phase.ValidationSetupLeft:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "prepare-left-headphone") ?
                                            text : "Prepare Left (Black) headphone";
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ?
                                            text : "Continue";
                calibrationChannelText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "Left") ?
                                            text : "Left";
                break;
            case Phase.CalibrationSetupRight:
            case Phase.ValidationSetupRight:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "prepare-right-headphone") ?
                                            text : "Prepare Right (Red) headphone";
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ?
                                            text : "Continue";
                calibrationChannelText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "Right") ?
                                            text : "Right";
                break;
            case Phase.CalibrationComplete:
            case Phase.ValidationComplete:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "complete") ?
                                            text : "Complete";
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ?
                                            text : "Continue";
                break;
            case Phase.MicCalibrationSetup:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "prepare-mic-calibration") ?
                                            text : "Prepare Mic Calibration";
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "continue") ?
                                            text : "Continue";
                break;
            case Phase.MicCalibrationReading:
            case Phase.MicCalibrationRecording:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "recording") ?
                                            text : "Recording";
                break;
            case Phase.MicCalibrationComplete:
                instructionsText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "complete") ?
                                            text : "Complete";
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "finish") ?
                                            text : "Finish";
                break;
            case Phase.DisplayError:
                continueButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "finish") ?
                                            text : "Finish";
                cancelButtonText.text = platformStringInLineLocalizable.TryGetLocalizedText(out text, "cancel") ?
                                            text : "Cancel";
                break;
        }
        UpdateCalibrationSummaries();
    }
    
    /// <summary>
    /// Must be called before any view button is used, since their handlers push window states
    /// through this manager.
    /// </summary>
    public void Initialize(MenuManager menuManager)
    {
        this.menuManager = menuManager;
    }

    /// <summary>
    /// Removes the static event handler added in Awake, so a destroyed panel is no longer called on
    /// localization changes.
    /// </summary>
    private void OnDestroy()
    {
        PlatformLocalizationSettings.OnLocalizationUpdated -= UpdateLocalizedElements;
    }
}
