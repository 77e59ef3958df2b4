using System;
using BGC.Parameters;

namespace NewMNRead
{
    /// <summary>
    /// How the reading task turns the size value of a trial into the height of its letters.
    /// </summary>
    public interface INewMNReadStimulusDisplayOptions : IPropertyGroup
    {
        /// <summary>
        /// The letters' height, in degrees of visual angle, at the size value.
        /// </summary>
        double CharacterHeightDegrees(double size);
    }

    /// <summary>
    /// The size is the height, in degrees of visual angle, of the box that the sentence's three
    /// lines fill.
    /// </summary>
    [PropertyChoiceTitle("Visual Angle Bounding Box", "VisualAngleBoundingBox")]
    public class NewMNReadVisualAngleBoundingBoxDisplayOptions : CommonPropertyGroup, INewMNReadStimulusDisplayOptions
    {
        public double CharacterHeightDegrees(double size) => size / 3.0;
    }

    /// <summary>
    /// The size is the print size in logMAR: a letter subtends 5 minutes of arc at 0, ten times as
    /// much a unit higher.
    /// </summary>
    [PropertyChoiceTitle("LogMAR", "LogMAR")]
    public class NewMNReadLogMARDisplayOption : CommonPropertyGroup, INewMNReadStimulusDisplayOptions
    {
        public double CharacterHeightDegrees(double size) => 5.0 / 60.0 * Math.Pow(10.0, size);
    }
}
