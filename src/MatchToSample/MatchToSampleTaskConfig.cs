/*
 * Holds the settings for one match-to-sample run: which tutorial, practice, remedial and
 * assessment stages are on, how feedback and the response buttons look, an optional difficulty
 * algorithm and item selector, timing, keyboard input, and the stimulus and response options. It
 * is a plain data holder. Nothing here checks or derives values, so whatever builds the task reads
 * the fields exactly as they were set.
 */
using TaskPattern;
using EFMat;
using BGC.Utility;
using BGC.Scene.Management;
using NewMuri;
using Algorithm;
using Algorithm.ItemSelector;
using BGC.Audio;
using CoreTP;
using Algorithm.AdaptiveDifficultyAlgorithm;
using NewMuri.Core;
using SimpleStimulusResponse.PART;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;

#nullable enable

namespace MatchToSample
{
    /**** Task Config ****/
    public class MatchToSampleTaskConfig: CoreTaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource{

        /// <summary>
        /// dataset is nullable under the enabled nullable context, so readers must allow for its
        /// absence. dataSource is declared non-nullable but also starts as null.
        /// </summary>
        public MatchToSampleDataSource dataSource = null;
        public MatchToSampleDataset? dataset = null;

        public bool taskOnly = false;
        public bool enableAssessment;
        public bool enablePractice = false;
        public bool enableRemedial = false;
        public bool enableNewTutorial = false;

        public MuriFeedbackSettings feedbackSettings = null!;
        public bool useFeedbackContinueButton = false;

        public double enabledResponseButtonOpacity;
        public double disabledResponseButtonOpacity;

		/// <summary>
		/// Stays null unless assigned. useDifficultyAlgorithm is a separate flag and is not derived
		/// from this field.
		/// </summary>
		public IAdaptiveDifficultyAlgorithm? difficultyAlgorithm = null;

		public ICoreTaskLoggingMeta LoggingMeta {get;set;}= null!;

		public MatchToSampleDatasetSourceAsset? DatasetSourceAsset = null;

        /*
			useSubmitButton
			Show submit button after first click on the game object from where the player will be able to submit their response.
			If set to false then players response is submitted after the first click on the game object.
		*/
        public bool useSubmitButton;
        public string submitButtonText = null!;
		public bool enableSkip = false;
		public string? skipButtonKey = null;

		public TaskPattern.ITaskTimingConfig TimingConfig {get;set;}

        public NewMuri.Core.GeneralTaskResponseKeyboardInputConfig KeyboardConfig {get;set;}

        public bool useDifficultyAlgorithm{get;set;} = false;

		public IItemSelector itemSelector {get;set;} = null!;

		public ISimpleStimulusResponseStimulusOptions StimulusOptions {get;set;} = null!;
        public ISimpleStimulusResponseResponseOptions ResponseOptions {get;set;} = null!;
        public float MasterVolume {get;set;}

		public bool disableResponseDuringStim;
		public int terminateAfterNTrials;
    }
}
