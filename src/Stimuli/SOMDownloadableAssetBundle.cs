/*
 * Lets a stage pick one of a fixed list of music-track asset bundles from a dropdown and turns the
 * chosen bundle name into a short genre code.
 */
using System.Collections.Generic;
using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// Downloadable for a SoM assets. Based on BundleName, which is the dropdown display for the FileName
    /// </summary>
    [StringDropdownDisplay(
        nameof(BundleName),
        "Bundle Name",
        "somtrackspotw",
        false,
        "GetBundleNames")]

    public class SOMDownloadableAssetBundle : DownloadableAssetBundle
    {
        /// <summary>
        /// Supplies the dropdown entries. The attribute's default, somtrackspotw, is one of them.
        /// </summary>
        public readonly static List<string> BundleNames = new List<string>()
            {
                "",
                "somtracksbluesorgan",
                "somtracksclassical",
                "somtracksfunk",
                "somtracksjazz",
                "somtrackslatin",
                "somtrackspotw",
                "somtracksrock"
            };
        /// <summary>
        /// The new modifier hides an inherited member of the same name, so the attribute's
        /// GetBundleNames lookup resolves to this list.
        /// </summary>
        public static new List<string> GetBundleNames() => BundleNames;

        public string GetGenreCode() => BundleNameToGenreCode(this.BundleName);

        /// <summary>
        /// Removes every occurrence of somtracks, so somtracksjazz becomes jazz and
        /// somtracksbluesorgan becomes bluesorgan.
        /// </summary>
        public static string BundleNameToGenreCode(string bundleName) => bundleName.Replace(
            "somtracks", "" 
        );
    }
}
