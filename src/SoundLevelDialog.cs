using BGC.Utility;
using Stimuli;
using BGC.UI.Panels;
using BGC.Parameters;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog telling a user to set their computer's volume to max level if it's not already set. 
/// </summary>
public class SoundLevelDialog : ModePanel
{
    // Static Functions + Classes ================

    /// <summary>
    /// Battery stage configuration for the sound warning dialog. 
    /// </summary>
    [PropertyChoiceTitle("Sound Options", "SoundOptions")]
    [BoolDisplay(nameof(RequireMaxVolume), "Require Max Volume", false)]
    [StringFieldDisplay(nameof(SoundLevelTitle), "Max Volume Warning Title", "Sound Level Warning")]
    [MultiLineStringFieldDisplay(nameof(SoundLevelMessage), "Max Volume Warning Message", "The volume is not currently set to maximum.\nPART is intended to be run at maximum volume.\nPlease set the volume to 100%.")]
    public class SoundConfigurationOptions : CommonPropertyGroup, IBatteryStageConfiguration
    {
        /// <inheritdoc cref="IBatteryStageConfiguration"/>
        public string BatteryStageName => "Sound";

        /// <summary>
        /// Whether to show the sound warning dialog to require max volume.
        /// </summary>
        [DisplayInputField(nameof(RequireMaxVolume))]
        public bool RequireMaxVolume { get; set; }

        /// <summary>
        /// The title of the dialog displayed to the researcher.
        /// </summary>
        [DisplayInputField(nameof(SoundLevelTitle))]
        public string SoundLevelTitle { get; set; }

        /// <summary>
        /// The message displayed to the researcher.
        /// </summary>
        [DisplayInputField(nameof(SoundLevelMessage))]
        public string SoundLevelMessage { get; set; }
    }

    // ===========================================

    // Instance Fields ===========================

    /// <summary>
    /// The dialog's header text.
    /// </summary>
    [Header("Dialog Components")]
    [SerializeField]
    private Text headerText;

    /// <summary>
    /// The dialog's body text.
    /// </summary>
    [SerializeField]
    private Text bodyText;

    /// <summary>
    /// A timestamp for the last time the current sound level on the unit was polled.
    /// </summary>
    private double lastSoundCheck = 0;

    /// <summary>
    /// A flag to track whether the battery has been advanced and the volume shouldn't be checked anymore.
    /// </summary>
    private bool quitting = false;

    /// <summary>
    /// How many milliseconds to wait to check the computer's sound volume.
    /// </summary>
    private const double TIME_BETWEEN_CHECKS_MS = 250;

    // ===========================================

    // Methods ===================================

    /// <summary>
    /// <see cref="MonoBehaviour"/>
    /// Advances to the next battery stage once the current sound level is at max.
    /// </summary>
    private void Update()
    {
        // Once the stage has advanced, polling stops so AdvanceBatteryStage is not called again.
        if (quitting)
            return;

        double time = Epoch.Time;

        // Epoch.Time is in milliseconds, so the volume is polled at most every 250 ms.
        if (time - lastSoundCheck < TIME_BETWEEN_CHECKS_MS)
            return;

        lastSoundCheck = time;

        // Volume is read as a fraction where 1 is full volume.
        if (NativeMethods.GetVolume() >= 1)
        {
            // sound is at max now, advance to the next battery stage
            BatteryManager.AdvanceBatteryStage();
            quitting = true;
        }
    }

    /// <summary>
    /// Whether or not the sound warning dialog should be shown to the researcher.
    /// </summary>
    public static bool ShouldShow => 
        BatteryManager.HasConfiguration<SoundConfigurationOptions>() &&
        BatteryManager.GetConfiguration<SoundConfigurationOptions>().RequireMaxVolume &&
        NativeMethods.GetVolume() < 1;

    /// <summary>
    /// Shows the dialog.
    /// </summary>
    public void Show()
    {
        // Expects a Sound configuration to exist, as ShouldShow checks.
        var configuration = BatteryManager.GetConfiguration<SoundConfigurationOptions>();
        headerText.text = configuration.SoundLevelTitle;
        bodyText.text = configuration.SoundLevelMessage;
        // Resetting the timestamp delays the first poll by 250 ms after the dialog is shown.
        lastSoundCheck = Epoch.Time;
    }

    // BGC.UI.Panels.ModePanel ===================

    /// <inheritdoc cref="ModePanel"/>
    /// <summary>
    /// Performs focus acquired actions. Nothing to do for this dialog.
    /// </summary>
    public override void FocusAcquired()
    {
    }

    /// <inheritdoc cref="ModePanel"/>
    /// <summary>
    /// Performs focus lost actions. Nothing to do for this dialog.
    /// </summary>
    public override void FocusLost()
    {
    }

    // ===========================================
}
