/*
 * Settings for one DmccAxCpt run. They cover the dataset and stimulus set, which optional phases
 * to build, how the response buttons and text look, and fixed trial lists. TimingConfig,
 * KeyboardConfig and LoggingMeta are read by the task to configure views and loggers.
 */
using BGC.Files.JSON;
using UnityEngine;
using UnityEngine.XR.Interaction.Toolkit.UI;
using EFMat;
using JALVOTIA.Core;
using TaskPattern;
using TMPro;

namespace DmccAxCpt
{
	public class DmccAxCptTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
	{
    /// <summary>
    /// Font choices offered for the task's text.
    /// </summary>
    public enum DmccAxCPTFonts {
      OpenSans,
      Veranda
    }

	public string datasetId;
	public string trialJsonFile;
	public DmccAxCptDataSource dataSource;
	/// <summary>
	/// The task scores responses through this dataset's Evaluator.
	/// </summary>
	public DmccAxCptDataset dataset;
	public DmccAxCptStimulusSet stimulusSet;

	/// <summary>
	/// Flags for which phases to build; the second tutorial, practice and remedial flags cover a
	/// second round of each.
	/// </summary>
	public bool taskOnly;
	public bool enableTutorial;
	public bool enablePractice;
	public bool enableRemedial;
	public bool enableTutorial2;
	public bool enablePractice2;
	public bool enableRemedial2;

	public string leftButtonText;
	public string rightButtonText;
	public double enabledResponseButtonOpacity;
	public double disabledResponseButtonOpacity;
	public int fontSize;
	public string itiColor;
	/// <summary>
	/// Fixed trial lists for the assessment and the two practice rounds, kept as text.
	/// </summary>
	public string fixedTrials;
	public string fixedPracticeTrials;
	public string fixedPracticeTrials2;
	public DmccAxCPTFonts fontName;
	public FontStyles fontStyle;


	public ICoreTaskLoggingMeta LoggingMeta { get; set; }
	/// <summary>
	/// The task casts this to DmccAxCptTimingConfig for the views and feedback.
	/// </summary>
	public ITaskTimingConfig TimingConfig { get; set; }
	public NewGeneralTaskResponseKeyboardInputConfig KeyboardConfig {get;set;}
	}
}
