/*
 * Holds the configuration for the Space Race Pipes task: the race count, board sets, tutorial,
 * listen button, distractors, timers, the audio-to-distraction delay and a binary-outcome
 * algorithm. Each class-level display attribute declares an editor field by key, and the matching
 * DisplayInputField binds that field to a property. The methods only read these properties back.
 * The same Algorithm instance is returned both through ITaskConfiguration (as IAlgorithm) and
 * through ISpaceRacePipesTask.
 */
using BGC.Parameters;
using BGC.Parameters.Algorithms;
using BGC.Parameters.Algorithms.FixedPresentation;
using BGC.Parameters.Algorithms.SimpleStaircase;
using BGC.Parameters.Algorithms.StagedStaircase;
using BGC.Parameters.Algorithms.Progressive;
using BGC.Parameters.Algorithms.ConstantStimulus;
using BGC.Parameters.Algorithms.AdaptiveScan;
using BGC.Parameters.Algorithms.Scripted;

namespace Stimuli
{
	/// <summary>
	/// The NumberOfRaces field accepts the full int range, including zero and negative values, with
	/// a default of 3. The delay field accepts any double, given in seconds, with a default of
	/// 0.25.
	/// </summary>
	[PropertyChoiceTitle("Space Race Pipes")]
	[IntFieldDisplay("NumberOfRaces", "Number of Races", 3, int.MinValue, int.MaxValue, "")]
	[BoolDisplay("UseColocatedBoards", "Use Colocated Boards", true)]
	[BoolDisplay("UseSeparatedBoards", "Use Separated Boards", true)]
	[BoolDisplay("EnableTutorialRace", "Enable Tutorial Race", false)]
	[BoolDisplay("EnableListenButton", "Enable Listen Button", true)]
	[BoolDisplay("EnableDistractors", "Enable Distractors", false)]
	[BoolDisplay("EnableDistractionSynchronization", "Enable Distraction Synchronization", true)]
	[BoolDisplay("EnableAudioTimer", "Enable Audio Timer", true)]
	[BoolDisplay("EnableDistractionTimer", "Enable Distraction Timer", true)]
	[DoubleFieldDisplay("AudioToDistractionDelay", "Audio To Distraction Delay", 0.25, double.MinValue, double.MaxValue, "s")]
	public class SpaceRacePipes : StimulusPropertyGroup, ITaskConfiguration, ISpaceRacePipesTask 
	{
		/// <summary>
		/// The string in DisplayInputField must match the key in the class attribute; the property
		/// name itself can differ.
		/// </summary>
		[DisplayInputField("NumberOfRaces")]
		public int numOfRaces { get; set; }

		[DisplayInputField("UseColocatedBoards")]
		public bool useColocatedBoards { get; set; }

		[DisplayInputField("UseSeparatedBoards")]
		public bool useSeparatedBoards { get; set; }

		[DisplayInputField("EnableTutorialRace")]
		public bool enableTutorialRace { get; set; }

		[DisplayInputField("EnableListenButton")]
		public bool enableSpaceRaceListenButton { get; set; }

		[DisplayInputField("EnableDistractors")]
		public bool enableSpaceRaceDistractors { get; set; }

		[DisplayInputField("EnableDistractionSynchronization")]
		public bool enableDistractionSync { get; set; }

		[DisplayInputField("EnableAudioTimer")]
		public bool enableSpaceRaceAudioTimer { get; set; }

		[DisplayInputField("EnableDistractionTimer")]
		public bool enableSpaceRaceDistractionTimer { get; set; }

		[DisplayInputField("AudioToDistractionDelay")]
		public double AudioToDistractionDelay { get; set; }
		
		/// <summary>
		/// The editor offers only these algorithm types; the order of the array is the order in
		/// which the choices are listed.
		/// </summary>
		[AppendSelection(new [] {
			typeof(SimpleStaircaseAlgorithm),
			typeof(StagedStaircaseAlgorithm),
			typeof(FixedPresentationAlgorithm),
			typeof(ProgressiveAlgorithm),
			typeof(ConstantStimulusAlgorithm),
			typeof(AdaptiveScanAlgorithm),
			typeof(ScriptedAlgorithm)
		})]
		public IBinaryOutcomeAlgorithm Algorithm { get; set; }

		#region ITaskParameters Implementation
		TaskType ITaskConfiguration.GetTaskType()
		{
			return TaskType.SpaceRacePipes;
		}

		/// <summary>
		/// Returns the same object as ISpaceRacePipesTask.GetAlgorithm below, typed as the broader
		/// IAlgorithm.
		/// </summary>
		IAlgorithm ITaskConfiguration.GetAlgorithm()
		{
			return Algorithm;
		}
		#endregion

		public int GetNumberOfRaces()
		{
			return numOfRaces;
		}

		public bool loadColocatedBoards()
		{
			return useColocatedBoards;
		}

		public bool loadSeparatedBoards()
		{
			return useSeparatedBoards;
		}

		public bool doTutorialRace()
		{
			return enableTutorialRace;
		}

		public bool enableListenButton()
		{
			return enableSpaceRaceListenButton;
		}

		public bool enableDistractors()
		{
			return enableSpaceRaceDistractors;
		}

		public bool enableDistractionSynchronization()
		{
			return enableDistractionSync;
		}

		public bool enableAudioTimer()
		{
			return enableSpaceRaceAudioTimer;
		}

		public bool enableDistractionTimer()
		{
			return enableSpaceRaceDistractionTimer;
		}

		/// <summary>
		/// The value is returned as entered, in seconds, with no unit conversion.
		/// </summary>
		public double audioToDistractionDelay()
		{
			return AudioToDistractionDelay;
		}

		IBinaryOutcomeAlgorithm ISpaceRacePipesTask.GetAlgorithm()
		{ 
			return Algorithm;
		}
	}
}
