/*
 * Holds the settings for one stage that runs several named tasks: general timing first, then
 * blocks for the Back2, AX-CPT, cued task switching, Sternberg, Stroop, Flanker, Simon squared and
 * Stroop squared tasks. The class-level attributes declare each editable field with a key, a label
 * and a default value. Each property carries a DisplayInputField attribute naming one of those
 * keys, which is how an entered value reaches the property. Durations and timeouts are doubles,
 * on/off switches are bools, and trial lists, dataset ids and file names are strings. The class
 * adds no logic beyond three display overrides that read the stage label.
 */
using UnityEngine;
using BGC.Parameters;
using System.Collections.Generic;
using BGC.Core;

namespace Stimuli {
    // The title and info attributes name this stage type as a choice, and the first
    // StringFieldDisplay declares StageLabel, which the display overrides below read. Each later
    // field attribute pairs with a property by its first argument, so a key must match exactly on
    // both sides, and renaming only one side breaks the link. Labels may differ from keys:
    // NoResponseRequiredTimeoutTime is shown as a Back2 setting, and SternbergTaskOnly is shown
    // simply as Task Only.
    [PropertyChoiceTitle("MURI Hub Task", "MuriHubTask")]
    [PropertyChoiceInfo("MURI Hub Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "MURI Hub Task")]


    // General settings
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1)]
    [DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2)]
    [DoubleFieldDisplay("TrialTimeoutTime", "Trial Timeout Time", 10)]
    [StringFieldDisplay("Trials", "Trials", "")]


    //Enhanced-Cued Back 2 task


    [BoolDisplay("Back2TaskOnly", "Back2 Task Only", false)]
    [BoolDisplay("Back2EnableTutorial", "Back2 Enable Tutorial", true)]
    [BoolDisplay("Back2EnablePractice", "Back2 Enable Practice", true)]
    [BoolDisplay("Back2EnableRemedial", "Back2 Enable Remedial", true)]

    [StringFieldDisplay("Back2Trials", "Back2 Trials", "")]

    [StringFieldDisplay("Back2PracticeTrials", "Back2 Practice Trials", "0, 1, 2, 3")]

    [DoubleFieldDisplay("Back2StimulusDisplayTime", "Back2 Stimulus Display Time", 2)]

    [DoubleFieldDisplay("NoResponseRequiredTimeoutTime", "Back2 No Response Required Timeout Time", 5)]

    [DoubleFieldDisplay("Back2ITIDuration", "Back2 ITI Duration", 1)]

    [StringFieldDisplay("Back2DatasetId", "Back2 Dataset Id", "default")]

    [StringFieldDisplay("Back2TrialJsonFile", "Back2 Trial Json File", "")]


    // AxCpt task specific settings


    [BoolDisplay("AxCptTaskOnly", "AX-CPT Task Only", false)]
    [BoolDisplay("AxCptEnableTutorial", "AX-CPT Enable Tutorial", true)]
    [BoolDisplay("AxCptEnableTutorial2", "AX-CPT Enable Tutorial 2", true)]
    [BoolDisplay("AxCptEnablePractice", "AX-CPT Enable Practice", true)]
    [BoolDisplay("AxCptEnablePractice2", "AX-CPT Enable Practice 2", true)]
    [BoolDisplay("AxCptEnableRemedial", "AX-CPT Enable Remedial", true)]
    [BoolDisplay("AxCptEnableRemedial2", "AX-CPT Enable Remedial 2", true)]

    [DoubleFieldDisplay("AxCptCueDuration", "AX-CPT Cue Duration", 2)]
    [DoubleFieldDisplay("AxCptDelayDuration", "AX-CPT Delay Duration", 2)]
    [DoubleFieldDisplay("AxCptBorderDuration", "AX-CPT Border Duration", 0)]
    [DoubleFieldDisplay("AxCptProbeDuration", "AX-CPT Probe Duration", 2)]
    [DoubleFieldDisplay("AxCptITIDuration", "AX-CPT ITI Duration", 1.3f)]

    [DoubleFieldDisplay("Response1TimeoutTime", "Response1 Timeout Time", 1)]
    [DoubleFieldDisplay("Response2TimeoutTime", "Response2 Timeout Time", 1)]

    [StringFieldDisplay("AxCptTrials", "AX-CPT Trials", "")]

    [StringFieldDisplay("AxCptPracticeTrials", "AX-CPT Practice Trials", "3, 4, 6")]
    [StringFieldDisplay("AxCptPracticeTrials2", "AX-CPT Practice Trials 2", "16, 18, 22")]


    // CuedTaskSwitching task specific settings


    [BoolDisplay("CuedTaskSwitchingTaskOnly", "Cued Task Switching Task Only", false)]
    [BoolDisplay("CuedTaskSwitchingEnableTutorial", "Cued Task Switching Enable Tutorial", true)]
    [BoolDisplay("CuedTaskSwitchingEnablePractice", "Cued TaskS witching Enable Practice", true)]
    [BoolDisplay("CuedTaskSwitchingEnableRemedial", "Cued Task Switching Enable Remedial", true)]
    [BoolDisplay("CuedTaskSwitchingEnableTutorial2", "Cued Task Switching Enable Tutorial 2", true)]
    [BoolDisplay("CuedTaskSwitchingEnablePractice2", "Cued Task Switching Enable Practice 2", true)]
    [BoolDisplay("CuedTaskSwitchingEnableRemedial2", "Cued Task Switching Enable Remedial 2", true)]
    [BoolDisplay("CuedTaskSwitchingEnableTutorial3", "Cued Task Switching Enable Tutorial 3", true)]
    [BoolDisplay("CuedTaskSwitchingEnablePractice3", "Cued Task Switching Enable Practice 3", true)]
    [BoolDisplay("CuedTaskSwitchingEnableRemedial3", "Cued Task Switching Enable Remedial 3", true)]

    [DoubleFieldDisplay("CuedTaskSwitchingCueDuration", "Cued Task Switching Cue Duration", 2)]
    [DoubleFieldDisplay("CuedTaskSwitchingDelayDuration", "Cued Task Switching Delay Duration", 4)]
    [DoubleFieldDisplay("CuedTaskSwitchingProbeDuration", "Cued Task Switching Probe Duration", 4)]
    [DoubleFieldDisplay("CuedTaskSwitchingFeedbackDuration", "Cued Task Switching Feedback Duration", 0.8f)]
    [DoubleFieldDisplay("CuedTaskSwitchingITIDuration", "Cued Task Switching ITI Duration", 1.2f)]

    [DoubleFieldDisplay("CuedTrialTimeoutTime", "Cued Trial Timeout Time", 5)]

    [StringFieldDisplay("CuedTaskSwitchingTrials", "Cued Task Switching Trials", "")]

    [StringFieldDisplay("CuedTaskSwitchingPracticeTrials", "Cued Task Switching Practice Trials", "2, 5, 6")]
    [StringFieldDisplay("CuedTaskSwitchingPracticeTrials2", "Cued Task Switching Practice Trials 2", "11, 13, 16")]
    [StringFieldDisplay("CuedTaskSwitchingPracticeTrials3", "Cued Task Switching Practice Trials 3", "")]

    [StringFieldDisplay("CuedTaskSwitchingDatasetId", "Cued Task Switching Dataset Id", "default")]

    [StringFieldDisplay("CuedTaskSwitchingTrialJsonFile", "Cued Task Switching Trial Json File", "")]


    // Sternberg task specific settings


    [BoolDisplay("SternbergTaskOnly", "Task Only", false)]
    [BoolDisplay("SternbergEnableTutorial", "Sternberg Enable Tutorial", true)]
    [BoolDisplay("SternbergEnablePractice", "Sternberg Enable Practice", true)]
    [BoolDisplay("SternbergEnableRemedial", "Sternberg Enable Remedial", true)]

    [DoubleFieldDisplay("SternbergList1Duration", "Sternberg List 1 Duration", 4)]
    [DoubleFieldDisplay("SternbergList2Duration", "Sternberg List 2 Duration", 4)]
    [DoubleFieldDisplay("SternbergDelayDuration", "Sternberg Delay Duration", 4)]
    [DoubleFieldDisplay("SternbergProbeDuration", "Sternberg Probe Duration", 4)]
    [DoubleFieldDisplay("SternbergITIDuration", "Sternberg ITI Duration", 2)]

    [StringFieldDisplay("SternbergTrials", "Sternberg Trials", "")]

    [StringFieldDisplay("SternbergPracticeTrials", "Sternberg Practice Trials", "5, 8, 10")]


    // Stroop task specific settings


    [BoolDisplay("StroopTaskOnly", "Stroop Task Only", false)]
    [BoolDisplay("StroopEnableTutorial", "Stroop Enable Tutorial", true)]
    [BoolDisplay("StroopEnablePractice", "Stroop Enable Practice", true)]
    [BoolDisplay("StroopEnableRemedial", "Stroop Enable Remedial", true)]

    [DoubleFieldDisplay("StroopStimulusDuration", "Stroop Stimulus Duration", 0.5f)]
    [DoubleFieldDisplay("StroopITIDuration", "Stroop ITI Duration", 0.9f)]

    [DoubleFieldDisplay("StroopTrialTimeoutTime", "Stroop Trial Timeout Time", 5)]

    [StringFieldDisplay("StroopTrials", "Stroop Trials", "")]

    [StringFieldDisplay("StroopPracticeTrials", "Stroop Practice Trials", "2, 6, 14")]


    // Flanker squared task specific settings

    [BoolDisplay("FlankerTaskOnly", "Flanker Task Only", false)]
    [BoolDisplay("FlankerEnableTutorial", "Flanker Squared Enable Tutorial", true)]
    [BoolDisplay("FlankerEnablePractice", "Flanker Squared Enable Practice", true)]
    [BoolDisplay("FlankerEnableRemedial", "Flanker Squared Enable Remedial", true)]
    [StringFieldDisplay("FlankerTrials", "Flanker Squared Trials", "")]
    [StringFieldDisplay("FlankerPracticeTrials", "Flanker Squared Practice Trials", "1, 7, 9, 12")]


    // Simon squared task specific settings

    
    [BoolDisplay("SimonSquaredTaskOnly", "Simon Squared Task Only", false)]
    [BoolDisplay("SimonSquaredEnableTutorial", "Simon Squared Enable Tutorial", true)]
    [BoolDisplay("SimonSquaredEnablePractice", "Simon Squared Enable Practice", true)]
    [BoolDisplay("SimonSquaredEnableRemedial", "Simon Squared Enable Remedial", true)]
    [StringFieldDisplay("SimonSquaredTrials", "Simon Squared Trials", "")]
    [StringFieldDisplay("SimonSquaredPracticeTrials", "Simon Squared Practice Trials", "1, 3, 5, 6")]


    // Stroop squared task specific settings
    [BoolDisplay("StroopSquaredTaskOnly", "Stroop Squared Task Only", false)]
    [BoolDisplay("StroopSquaredEnableTutorial", "Stroop Squared Enable Tutorial", true)]
    [BoolDisplay("StroopSquaredEnablePractice", "Stroop Squared Enable Practice", true)]
    [BoolDisplay("StroopSquaredEnableRemedial", "Stroop Squared Enable Remedial", true)]
    [StringFieldDisplay("StroopSquaredTrials", "Stroop Squared Trials", "")]
    [StringFieldDisplay("StroopSquaredPracticeTrials", "Stroop Squared Practice Trials", "1, 6, 8, 10")]


    public class MuriHubTaskStageInfo : GeneralBatteryStageInfo {

        // Fixed text naming the stage type; it is the same string as the choice title above.
        public override string DisplayStageTypeText => "MURI Hub Task";
        // Returns StageLabel, whose declared default is also MURI Hub Task, so until a label is
        // entered the stage shows the same text as its type.
        public override string DisplayText => StageLabel;
        // Reads the same StageLabel as DisplayText, so the two values are always equal, and
        // changing the label changes both.
        public override string DisplayName => StageLabel;


        // General settings
        [DisplayInputField("ITIDuration")]
        public double ITIDuration { get; set; }

        // Declared default is 2, against a default of 1 for ITIDuration above; the unit is set by
        // whatever code reads these values.
        [DisplayInputField("StimulusDisplayTime")]
        public double StimulusDisplayTime { get; set; }

        // Declared default is 10, the largest timing default anywhere in this stage.
        [DisplayInputField("TrialTimeoutTime")]
        public double TrialTimeoutTime { get; set; }

        // Empty by default, like every per-task Trials field below, while the practice-trial
        // defaults are comma-and-space separated numbers such as 0, 1, 2, 3.
        [DisplayInputField("Trials")]
        public string Trials { get; set; }


        //Enhanced-Cued Back 2 task

        [DisplayInputField("Back2TaskOnly")]
        public bool Back2TaskOnly { get; set; }

        // Back2 tutorial, practice and remedial default to true and Back2TaskOnly defaults to
        // false, the same pattern that every task block follows.
        [DisplayInputField("Back2EnableTutorial")]
        public bool Back2EnableTutorial { get; set; }

        [DisplayInputField("Back2EnablePractice")]
        public bool Back2EnablePractice { get; set; }

        [DisplayInputField("Back2EnableRemedial")]
        public bool Back2EnableRemedial { get; set; }

        // Empty by default, while Back2PracticeTrials below defaults to the list 0, 1, 2, 3.
        [DisplayInputField("Back2Trials")]
        public string Back2Trials { get; set; }

        // Holds four numbers by default; the other practice lists default to three or four
        // numbers, except the third cued task switching list, which is empty.
        [DisplayInputField("Back2PracticeTrials")]
        public string Back2PracticeTrials { get; set; }

        // The properties here come in a different order from the attributes above, where stimulus
        // time is declared before the ITI; pairing goes by key, not by position.
        [DisplayInputField("Back2ITIDuration")]
        public double Back2ITIDuration { get; set; }

        // Declared default is 2, the same as the general StimulusDisplayTime.
        [DisplayInputField("Back2StimulusDisplayTime")]
        public double Back2StimulusDisplayTime { get; set; }

        // Defaults to the string default, as CuedTaskSwitchingDatasetId does; only these two tasks
        // have dataset id and trial JSON file settings.
        [DisplayInputField("Back2DatasetId")]
        public string Back2DatasetId { get; set; }

        // Empty by default, as is the matching cued task switching file setting.
        [DisplayInputField("Back2TrialJsonFile")]
        public string Back2TrialJsonFile { get; set; }

        // The key has no Back2 prefix, unlike its neighbours, although its label places it in the
        // Back2 block; the default is 5.
        [DisplayInputField("NoResponseRequiredTimeoutTime")]
        public double NoResponseRequiredTimeoutTime { get; set; }


        // AxCpt task specific settings

        [DisplayInputField("AxCptTaskOnly")]
        public bool AxCptTaskOnly { get; set; }

        // AX-CPT has two of each tutorial, practice and remedial switch, and all six default to
        // true.
        [DisplayInputField("AxCptEnableTutorial")]
        public bool AxCptEnableTutorial { get; set; }

        [DisplayInputField("AxCptEnableTutorial2")]
        public bool AxCptEnableTutorial2 { get; set; }

        [DisplayInputField("AxCptEnablePractice")]
        public bool AxCptEnablePractice { get; set; }

        // The second practice set has its own trial list, AxCptPracticeTrials2, below.
        [DisplayInputField("AxCptEnablePractice2")]
        public bool AxCptEnablePractice2 { get; set; }

        [DisplayInputField("AxCptEnableRemedial")]
        public bool AxCptEnableRemedial { get; set; }

        [DisplayInputField("AxCptEnableRemedial2")]
        public bool AxCptEnableRemedial2 { get; set; }

        // Phase defaults are cue 2, delay 2, border 0 and probe 2, followed by an ITI of 1.3.
        [DisplayInputField("AxCptCueDuration")]
        public double AxCptCueDuration { get; set; }

        [DisplayInputField("AxCptDelayDuration")]
        public double AxCptDelayDuration { get; set; }

        // The only duration in the stage whose declared default is 0.
        [DisplayInputField("AxCptBorderDuration")]
        public double AxCptBorderDuration { get; set; }

        [DisplayInputField("AxCptProbeDuration")]
        public double AxCptProbeDuration { get; set; }

        [DisplayInputField("AxCptITIDuration")]
        public double AxCptITIDuration { get; set; }

        // Response1TimeoutTime and Response2TimeoutTime carry no AX-CPT prefix in their keys but
        // sit in this block; both default to 1.
        [DisplayInputField("Response1TimeoutTime")]
        public double Response1TimeoutTime { get; set; }

        [DisplayInputField("Response2TimeoutTime")]
        public double Response2TimeoutTime { get; set; }

        [DisplayInputField("AxCptTrials")]
        public string AxCptTrials { get; set; }

        // Defaults to 3, 4, 6 for the first practice set.
        [DisplayInputField("AxCptPracticeTrials")]
        public string AxCptPracticeTrials { get; set; }

        // Defaults to 16, 18, 22 for the second practice set.
        [DisplayInputField("AxCptPracticeTrials2")]
        public string AxCptPracticeTrials2 { get; set; }


        // CuedTaskSwitching task specific settings

        [DisplayInputField("CuedTaskSwitchingTaskOnly")]
        public bool CuedTaskSwitchingTaskOnly { get; set; }

        // Cued task switching has three rounds of tutorial, practice and remedial switches, nine
        // in all, and each defaults to true.
        [DisplayInputField("CuedTaskSwitchingEnableTutorial")]
        public bool CuedTaskSwitchingEnableTutorial { get; set; }

        [DisplayInputField("CuedTaskSwitchingEnablePractice")]
        public bool CuedTaskSwitchingEnablePractice { get; set; }

        [DisplayInputField("CuedTaskSwitchingEnableRemedial")]
        public bool CuedTaskSwitchingEnableRemedial { get; set; }

        [DisplayInputField("CuedTaskSwitchingEnableTutorial2")]
        public bool CuedTaskSwitchingEnableTutorial2 { get; set; }

        [DisplayInputField("CuedTaskSwitchingEnablePractice2")]
        public bool CuedTaskSwitchingEnablePractice2 { get; set; }

        [DisplayInputField("CuedTaskSwitchingEnableRemedial2")]
        public bool CuedTaskSwitchingEnableRemedial2 { get; set; }

        // The third round's switches pair with CuedTaskSwitchingPracticeTrials3, whose default
        // list is empty.
        [DisplayInputField("CuedTaskSwitchingEnableTutorial3")]
        public bool CuedTaskSwitchingEnableTutorial3 { get; set; }

        [DisplayInputField("CuedTaskSwitchingEnablePractice3")]
        public bool CuedTaskSwitchingEnablePractice3 { get; set; }

        [DisplayInputField("CuedTaskSwitchingEnableRemedial3")]
        public bool CuedTaskSwitchingEnableRemedial3 { get; set; }

        // Phase defaults are cue 2, delay 4, probe 4, feedback 0.8 and ITI 1.2.
        [DisplayInputField("CuedTaskSwitchingCueDuration")]
        public double CuedTaskSwitchingCueDuration { get; set; }

        [DisplayInputField("CuedTaskSwitchingDelayDuration")]
        public double CuedTaskSwitchingDelayDuration { get; set; }

        [DisplayInputField("CuedTaskSwitchingProbeDuration")]
        public double CuedTaskSwitchingProbeDuration { get; set; }

        // Among the blocks here, only this task has a feedback duration setting.
        [DisplayInputField("CuedTaskSwitchingFeedbackDuration")]
        public double CuedTaskSwitchingFeedbackDuration { get; set; }

        [DisplayInputField("CuedTaskSwitchingITIDuration")]
        public double CuedTaskSwitchingITIDuration { get; set; }

        // The key lacks the CuedTaskSwitching prefix that the other settings in this block use;
        // the default is 5.
        [DisplayInputField("CuedTrialTimeoutTime")]
        public double CuedTrialTimeoutTime { get; set; }

        [DisplayInputField("CuedTaskSwitchingTrials")]
        public string CuedTaskSwitchingTrials { get; set; }

        // The first two practice lists default to 2, 5, 6 and 11, 13, 16.
        [DisplayInputField("CuedTaskSwitchingPracticeTrials")]
        public string CuedTaskSwitchingPracticeTrials { get; set; }

        [DisplayInputField("CuedTaskSwitchingPracticeTrials2")]
        public string CuedTaskSwitchingPracticeTrials2 { get; set; }

        // Empty by default, unlike the first two practice lists.
        [DisplayInputField("CuedTaskSwitchingPracticeTrials3")]
        public string CuedTaskSwitchingPracticeTrials3 { get; set; }

        // Defaults to the string default, like Back2DatasetId.
        [DisplayInputField("CuedTaskSwitchingDatasetId")]
        public string CuedTaskSwitchingDatasetId { get; set; }

        [DisplayInputField("CuedTaskSwitchingTrialJsonFile")]
        public string CuedTaskSwitchingTrialJsonFile { get; set; }


        // Sternberg task specific settings

        [DisplayInputField("SternbergTaskOnly")]
        public bool SternbergTaskOnly { get; set; }

        // Sternberg switches follow the same defaults as the other tasks, true for these three and
        // false for SternbergTaskOnly.
        [DisplayInputField("SternbergEnableTutorial")]
        public bool SternbergEnableTutorial { get; set; }

        [DisplayInputField("SternbergEnablePractice")]
        public bool SternbergEnablePractice { get; set; }

        [DisplayInputField("SternbergEnableRemedial")]
        public bool SternbergEnableRemedial { get; set; }

        // Two list durations, both defaulting to 4, come before a delay of 4, a probe of 4 and an
        // ITI of 2.
        [DisplayInputField("SternbergList1Duration")]
        public double SternbergList1Duration { get; set; }

        [DisplayInputField("SternbergList2Duration")]
        public double SternbergList2Duration { get; set; }

        [DisplayInputField("SternbergDelayDuration")]
        public double SternbergDelayDuration { get; set; }

        [DisplayInputField("SternbergProbeDuration")]
        public double SternbergProbeDuration { get; set; }

        [DisplayInputField("SternbergITIDuration")]
        public double SternbergITIDuration { get; set; }

        // Empty by default; the practice list below defaults to 5, 8, 10.
        [DisplayInputField("SternbergTrials")]
        public string SternbergTrials { get; set; }

        [DisplayInputField("SternbergPracticeTrials")]
        public string SternbergPracticeTrials { get; set; }


        // Stroop task specific settings

        [DisplayInputField("StroopTaskOnly")]
        public bool StroopTaskOnly { get; set; }

        // Stroop switches follow the shared defaults, and their keys are separate from the Stroop
        // squared keys further down.
        [DisplayInputField("StroopEnableTutorial")]
        public bool StroopEnableTutorial { get; set; }

        [DisplayInputField("StroopEnablePractice")]
        public bool StroopEnablePractice { get; set; }

        [DisplayInputField("StroopEnableRemedial")]
        public bool StroopEnableRemedial { get; set; }

        // Declared default is 0.5, the shortest stimulus or phase default in the stage, with an
        // ITI default of 0.9.
        [DisplayInputField("StroopStimulusDuration")]
        public double StroopStimulusDuration { get; set; }

        [DisplayInputField("StroopITIDuration")]
        public double StroopITIDuration { get; set; }

        // Declared default is 5, like the cued trial timeout.
        [DisplayInputField("StroopTrialTimeoutTime")]
        public double StroopTrialTimeoutTime { get; set; }

        [DisplayInputField("StroopTrials")]
        public string StroopTrials { get; set; }

        // Defaults to 2, 6, 14.
        [DisplayInputField("StroopPracticeTrials")]
        public string StroopPracticeTrials { get; set; }


        // Flanker task specific settings

        [DisplayInputField("FlankerTaskOnly")]
        public bool FlankerTaskOnly { get; set; }

        // The Flanker, Simon squared and Stroop squared blocks hold only switches and trial lists
        // and declare no timing settings of their own.
        [DisplayInputField("FlankerEnableTutorial")]
        public bool FlankerEnableTutorial { get; set; }

        [DisplayInputField("FlankerEnablePractice")]
        public bool FlankerEnablePractice { get; set; }

        [DisplayInputField("FlankerEnableRemedial")]
        public bool FlankerEnableRemedial { get; set; }

        // Its label calls it Flanker Squared Trials, while the key has no Squared in it.
        [DisplayInputField("FlankerTrials")]
        public string FlankerTrials { get; set; }

        // Defaults to four numbers, 1, 7, 9, 12.
        [DisplayInputField("FlankerPracticeTrials")]
        public string FlankerPracticeTrials { get; set; }


        // Simon squared task specific settings


        [DisplayInputField("SimonSquaredTaskOnly")]
        public bool SimonSquaredTaskOnly { get; set; }

        // Simon squared switches follow the shared defaults.
        [DisplayInputField("SimonSquaredEnableTutorial")]
        public bool SimonSquaredEnableTutorial { get; set; }

        [DisplayInputField("SimonSquaredEnablePractice")]
        public bool SimonSquaredEnablePractice { get; set; }

        [DisplayInputField("SimonSquaredEnableRemedial")]
        public bool SimonSquaredEnableRemedial { get; set; }

        // Empty by default, like the other per-task trial fields.
        [DisplayInputField("SimonSquaredTrials")]
        public string SimonSquaredTrials { get; set; }

        // Defaults to 1, 3, 5, 6.
        [DisplayInputField("SimonSquaredPracticeTrials")]
        public string SimonSquaredPracticeTrials { get; set; }


        // Stroop squared task specific settings

        [DisplayInputField("StroopSquaredTaskOnly")]
        public bool StroopSquaredTaskOnly { get; set; }

        // Stroop squared switches follow the shared defaults under their own keys.
        [DisplayInputField("StroopSquaredEnableTutorial")]
        public bool StroopSquaredEnableTutorial { get; set; }

        [DisplayInputField("StroopSquaredEnablePractice")]
        public bool StroopSquaredEnablePractice { get; set; }

        [DisplayInputField("StroopSquaredEnableRemedial")]
        public bool StroopSquaredEnableRemedial { get; set; }

        // Empty by default.
        [DisplayInputField("StroopSquaredTrials")]
        public string StroopSquaredTrials { get; set; }

        // Defaults to 1, 6, 8, 10, the last of the practice lists declared in this stage.
        [DisplayInputField("StroopSquaredPracticeTrials")]
        public string StroopSquaredPracticeTrials { get; set; }


    }
}
