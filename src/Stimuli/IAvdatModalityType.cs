using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    ///     The IAvdatModalityType interface. Normalizes the components that comprise that
    ///     AvdatModalityType component.
    /// </summary>
    [PropertyGroupTitle("Modality Type", "ModalityType")]
    [PropertyGroupInfo("The modality type.")]
    public interface IAvdatModalityType : IPropertyGroup
    {
        /// <summary>
        /// Settable, unlike TotalTrialsPerLength, so the required number of correct trials can be
        /// changed after creation.
        /// </summary>
        int MinimumCorrectTrials { get; set; }

        int TotalTrialsPerLength { get; }
    }
}
