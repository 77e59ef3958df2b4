/*
 * Declares the settings shared by sound tasks: a downloadable tracks bundle, a track manifest and
 * trial definitions, tutorial mode, two inter-trial durations and a comma-separated trial list. It
 * exposes its game properties through IGamifiedTaskStageInfo and requires VSync.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using Downloadable;
using SOM;
using SOM.Game;

namespace Stimuli
{
	/// <summary>
	/// Base class for SoM tasks. Sets up the audio files and async downloading.
	/// </summary>
	[BoolDisplay(nameof(TutorialMode), "Tutorial Mode", false)]
	[DoubleFieldDisplay("FirstITIDuration", "ITI Duration (Before first trial)", 0, double.MinValue, double.MaxValue, "s")] // seconds
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, double.MinValue, double.MaxValue, "s")] // seconds
	[StringFieldDisplay("Trials", "Trials", "")]
	public abstract class SomTaskStageInfo :
		GeneralBatteryStageInfo, 
		IGamifiedTaskStageInfo
	{
		/// <summary>
		/// Each downloadable is shown inline under its own property name.
		/// </summary>
		[DisplayPropertyGroupInline(
			nameof(TracksAssetBundle)
		)] public SOMDownloadableAssetBundle TracksAssetBundle { get; set; }

		[DisplayPropertyGroupInline(
			nameof(TracksManifest)
		)] public DownloadableJsonFile TracksManifest { get; set; }

		[DisplayPropertyGroupInline(
			nameof(TrialDefinitions)
		)] public DownloadableJsonFile TrialDefinitions { get; set; }

		[DisplayInputField(nameof(TutorialMode))]
		public bool TutorialMode { get; set; }

		/// <summary>
		/// Defaults to empty, and GetTrialsList parses it.
		/// </summary>
		[DisplayInputField("Trials")]
		public string Trials { get; set; }

		/// <summary>
		/// Both ITI fields are in seconds and have no bound above double.MinValue. FirstITIDuration
		/// defaults to 0 and ITIDuration to 1.
		/// </summary>
		[DisplayInputField("FirstITIDuration")]
		public double FirstITIDuration { get; set; } // seconds

		[DisplayInputField("ITIDuration")]
		public double ITIDuration { get; set; } // seconds

		[DisplayPropertyGroupInline("Game Properties")]
		public SOMGameProperties SOMGameProperties { get; set; }

		/// <summary>
		/// Satisfies IGamifiedTaskStageInfo by returning the same SOMGameProperties instance.
		/// </summary>
		public IGamifiedPropertyGroup GamifiedProperties => SOMGameProperties;
		
		public override bool IsVSyncRequired() => true;

		/// <summary>
		/// Returns null for a null or empty string. Otherwise it splits on commas and trims each
		/// entry, so "a, b,c" gives a, b and c, while "a,,b" keeps an empty middle entry.
		/// </summary>
		public List<string> GetTrialsList() => 
			string.IsNullOrEmpty(Trials) ? null : 
			Trials.Split(",")
			.Select(x => x.Trim())
			.ToList();

	}
}
