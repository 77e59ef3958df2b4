/*
 * Holds the settings for the stage titled Multi Task and shows them in the editor through
 * attributes. The attributes on the class declare each field's key, label and default, and each
 * property's DisplayInputField key points to one of them. The trial lists are kept as plain
 * strings, and the trial JSON file is shown as an inline group. The class also implements
 * INewMURICloseButtonValue.
 */
using BGC.Parameters;
using Downloadable;
using NewMuri;
using NewRatColumnTask;
using UnityEngine;

namespace Stimuli {
	// Several labels differ from their keys. EnablePractice is shown as "Enable Tutorial Edge",
	// EnableRemedial as "Enable Tutorial Mix", EnableRemedial2 as "Enable Practice 1-5", and
	// PracticeTrials2 as "Remedial Trials". Search by key, not by label.
	[PropertyChoiceTitle("MultiTask", "NewSelneZoTask", ChoiceRenderingModifier.None)]
	[PropertyChoiceInfo("Multi Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "NewSelneZoTask")]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[BoolDisplay("EnableAssessment", "EnableAssessment", true)]
	[BoolDisplay("EnableTutorial", "Enable Tutorial Color", true)]
	[BoolDisplay("EnableTutorial2", "Enable Tutorial Shape", true)]
	[BoolDisplay("EnablePractice", "Enable Tutorial Edge", true)]
	[BoolDisplay("EnablePractice2", "Enable Tutorial Direction", true)]
	[BoolDisplay("EnableRemedial", "Enable Tutorial Mix", true)]
	[BoolDisplay("EnableRemedial2", "Enable Practice 1-5", true)]
	[BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
	[DoubleFieldDisplay("StimDuration", "Stim Duration", 2.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 0.5, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.3f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 1.0, 0.0, double.MaxValue, "s")]
	[IntFieldDisplay("FixationDuration", "Fixation Duration", 1)]
	[BoolDisplay("FixedStimDuration", "Fixed Stim Duration", false)]
	[IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1)]
	[DoubleFieldDisplay("StimScale", "Stimulus Scale", 1.0)]
	[DoubleFieldDisplay("StimDistanceFromCenter", "Stimuli Distance From Center", 800.0, 0, double.MaxValue, "px")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[StringFieldDisplay("Trials", "Trials")]
	[StringFieldDisplay("PracticeTrials", "Practice Trials", "3, 12")]
	[StringFieldDisplay("PracticeTrials2", "Remedial Trials", "16, 20")]
	[BoolDisplay("EnableCloseButton", "Enable Close Button", false)]
	public class NewSelneZoTaskStageInfo : GeneralBatteryStageInfo, INewMURICloseButtonValue {
		// The title shown for this stage type is "Multi Task", not the class name.
		public override string DisplayStageTypeText => "Multi Task";

		// Both texts return StageLabel, whose default is "NewSelneZoTask".
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		// DatasetId defaults to the string "default".
		[DisplayInputField("DatasetId")]
		public string DatasetId { get; set; }

		// The trial JSON file is edited as an inline property group under the key "TrialJsonFile".
		[DisplayPropertyGroupInline("TrialJsonFile", "Trial JSON File")]
		public DownloadableJsonFile TrialJsonFile { get; set; }
		
		[DisplayInputField("TaskOnly")]
		public bool TaskOnly { get; set; }
		
		[DisplayInputField("EnableAssessment")]
		public bool EnableAssessment { get; set; }

		// EnableTutorial is labelled "Enable Tutorial Color", and EnableTutorial2 below is
		// labelled "Enable Tutorial Shape".
		[DisplayInputField("EnableTutorial")]
		public bool EnableTutorial { get; set; }
		
		[DisplayInputField("EnableTutorial2")]
		public bool EnableTutorial2 { get; set; }

		[DisplayInputField("EnablePractice")]
		public bool EnablePractice { get; set; }
		
		[DisplayInputField("EnablePractice2")]
		public bool EnablePractice2 { get; set; }
		
		[DisplayInputField("EnableRemedial")]
		public bool EnableRemedial { get; set; }
		
		[DisplayInputField("EnableRemedial2")]
		public bool EnableRemedial2 { get; set; }
		
		[DisplayInputField("TutorialMode")]
		public bool TutorialMode { get; set; }
		
		// Timing values are in seconds. The defaults are ITI 1.3, stimulus 2.0, response timeout
		// 1.0 and feedback 0.5.
		[DisplayInputField("ITIDuration")]
		public double ITIDuration { get; set; }
		
		[DisplayInputField("StimDuration")]
		public double StimDuration { get; set; }
		
		[DisplayInputField("ResponseTimeoutTime")]
		public double ResponseTimeoutTime { get; set; }
		
		[DisplayInputField("FeedbackDuration")]
		public double FeedbackDuration { get; set; }
		
		[DisplayInputField("FixationDuration")]
		public double FixationDuration { get; set; }
		
		[DisplayInputField("FixedStimDuration")]
		public bool FixedStimDuration { get; set; }

		[PropertyGroupTitle("Feedback Settings", "")]
		[AppendSelection(typeof(MuriFeedbackSettings))]
		public MuriFeedbackSettings FeedbackSettings { get; set; }
		
		// Trials has no default. PracticeTrials defaults to "3, 12" and PracticeTrials2 to "16,
		// 20", each a comma-separated string.
		[DisplayInputField("Trials")]
		public string Trials { get; set; }

		[DisplayInputField("PracticeTrials")]
		public string PracticeTrials { get; set; }

		[DisplayInputField("PracticeTrials2")]
		public string PracticeTrials2 { get; set; }
		
		// This defaults to 1 and has no upper bound.
		[DisplayInputField("PracticeErrorsForRemedial")]
		public int PracticeErrorsForRemedial { get; set; }
		
		// StimScale defaults to 1.0 and is declared without bounds.
		[DisplayInputField("StimScale")]
		public double StimScale { get; set; }
		
		// The distance is in pixels, defaults to 800 and may not go below 0.
		[DisplayInputField("StimDistanceFromCenter")]
		public double StimDistanceFromCenter { get; set; }
		
		// The close button defaults to off.
		[DisplayInputField("EnableCloseButton")]
		public bool EnableCloseButton { get; set; }
	}
}
