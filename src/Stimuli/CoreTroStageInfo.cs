/*
 * Editor settings for an image display stage. The settings choose an image either from a built-in
 * enum list, from a shared image manifest, or through an override image file, and they control
 * splash text, vertical offset and width scaling. Two static methods feed the editor dropdowns:
 * one lists every enum member, and the other lists the manifest's shared image names after a
 * leading blank entry. The stage reports a fixed task id and exposes the manifest's asset bundle
 * for loading shared images.
 */
using System;
using System.Collections.Generic;

using static System.Enum;

using BGC.Parameters;

using static Downloadable.DownloadableAssetBundle;
using static TaskPattern.TaskPatternUtils.InstructionUtils;

using NewMuri.Core;

namespace Stimuli
{
    /// <summary>
    /// Each class attribute supplies the editor label and default for the property with the
    /// matching key. For example, the ResourceSetId and ImageSetProviderId fields default to the
    /// text default, the scales default to 1.0, and the offset defaults to 0.
    /// </summary>
    [PropertyChoiceTitle("Core Tro", "CoreTro")]
    [PropertyChoiceInfo("Core Tro")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Core Tro")]
    [StringFieldDisplay("ResourceSetId", "ResourceSet Id", "default")]
    [StringFieldDisplay("ImageSetProviderId", "ImageSetProvider Id", "default")]
    [StringFieldDisplay("SplashScreenText", "Splash Screen Text")]
    [DoubleFieldDisplay("SplashScreenTextSizeScale", "Splash Screen Text Size Scale", 1.0)]
    [DoubleFieldDisplay("VerticalOffset", "Vertical Offset", 0)]
    [DoubleFieldDisplay("WidthScale", "Width Scale", 1.0)]
    [EnumDropdownDisplay("TroId", "Tro List Selector", 0, "GetTroType")]
    [StringFieldDisplay("SharedImageList", "Shared Image List")]
    [StringDropdownDisplay("SharedImageId", "Shared Image List Selector", null, false, "GetSharedImageType")]
    public class CoreTroStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText { get { return "Core Tro"; } }

        public override string DisplayText { get { return StageLabel; } }

        public override string DisplayName { get { return StageLabel; } }

        /// <summary>
        /// A new Guid is parsed from the same literal on every read, so every instance of this
        /// stage reports an equal id.
        /// </summary>
        public override Guid TaskId { get { return new Guid("89a23b4b-44f5-418e-9e24-0e1c0311df55"); } }

        [DisplayInputField("ResourceSetId")]
        public string ResourceSetId { get; set; }

        [DisplayInputField("ImageSetProviderId")]
        public string ImageSetProviderId { get; set; }

        [DisplayPropertyGroupInline("Tro Image", "Tro Image Override")]
        public Downloadable.DownloadableImageFile TroImageOverride { get; set; }

        /// <summary>
        /// The editor label states that these fitter options apply to the override image.
        /// </summary>
        [DisplayPropertyGroupInline("ImageFitterOptions", "Image Fitter Options (only used for Tro Image Override)")]
        public CoreTro.ImageFitterOptions FitterOptions { get; set; }

        [DisplayInputField("SplashScreenText")]
        public string SplashScreenText { get; set; }

        /// <summary>
        /// Bound with the key of the splash text field, so this holds the key form of that same
        /// setting.
        /// </summary>
        [DisplayInputFieldKey("SplashScreenText")]
        public string SplashScreenTextKey { get; set; }

        [DisplayInputField("SplashScreenTextSizeScale")]
        public double SplashScreenTextSizeScale { get; set; }

        [DisplayInputField("VerticalOffset")]
        public double VerticalOffset { get; set; }

        [DisplayInputField("WidthScale")]
        public double WidthScale { get; set; }

        [DisplayInputField("TroId")]
        public CoreTro.CoreTroId TroId { get; set; }

        [DisplayInputField("SharedImageList")]
        public string SharedImageList { get; set; }

        [DisplayInputField("SharedImageId")]
        public string SharedImageId { get; set; }

        /// <summary>
        /// Gives access to the shared image asset bundle.
        /// </summary>
        public Downloadable.DownloadableAssetBundle SharedImagesAssetBundle
        {
            get
            {
                // Read from the static manifest, so every instance of this stage returns the same
                // bundle.
                return SharedImageManifest.AssetBundle;
            }
        }

        /// <summary>
        /// Builds one option per enum member in declaration order. The value is the member's
        /// integer, and the name has underscores turned into hyphens, so a member named A_B is
        /// shown as A-B.
        /// </summary>
        public static List<ValueNamePair> GetTroType()
        {
            var trotypes = new List<ValueNamePair> { };
            foreach (CoreTro.CoreTroId trotype in GetValues(typeof(CoreTro.CoreTroId)))
            {
                trotypes.Add(new ValueNamePair((int)trotype, trotype.ToString().Replace('_', '-')));
            }

            return trotypes;
        }

        /// <summary>
        /// Gets a list of available images from the SharedImagesManifest
        /// </summary>
        public static List<string> GetSharedImageType()
        {
            // The first option is an empty string, which gives the editor a way to select no
            // shared image. The manifest's names follow in the order the manifest returns them.
            List<string> imageNames = new List<string> { "" };
            imageNames.AddRange(SharedImageManifest.Instance.GetSharedImageNames());
            return imageNames;
        }
    }
}
