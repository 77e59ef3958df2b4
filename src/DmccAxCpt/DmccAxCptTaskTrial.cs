/*
 * A trial that, after its response phase, can show a mind-wandering question. When the question is
 * answered, the trial copies the question's start, end and selected value into its output and
 * finishes. IsTrialDone decides whether the question appears at all. ConstructTrialOutput makes
 * sure the output type can hold those fields.
 */
using TaskPattern;
using JALVOTIA.Core;
using EFMat;

namespace DmccAxCpt
{
	public class DmccAxCptTaskTrial : CoreTaskTrial
	{
		private MindWanderingElement _mwElement;
		public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
		private CoreTaskTrialConfig _config => Config as CoreTaskTrialConfig;

		/// <summary>
		/// A config without trial elements ends the trial here, so the question is skipped and the
		/// mind-wandering fields keep their initial values.
		/// </summary>
		protected override bool IsTrialDone()
		{
			return !_config.UsesElements;
		}

		protected override void ContinueTrial()
		{
			ShowMindWanderingElement();
		}

		/// <summary>
		/// Uses the view elements registered under "mw" and the first trial element config, so that
		/// config list must have at least one entry.
		/// </summary>
		private void ShowMindWanderingElement()
		{
			var elements = _config.ViewElementsProvider.ViewElementsWithKey("mw") as MindWanderingViewElements;

			// One element is reused across presentations; its elements and config are reset each
			// time.
			if (_mwElement == null)
			{
				_mwElement = new MindWanderingElement();
			}


			_mwElement.SetElements(elements);

			var config = new MindWanderingElementConfig
			{
				jsonConfig = _config.TrialElementConfigs[0],
				keyboardInputConfig = keyboardInputConfig
			};

			_mwElement.SetConfig(config);

			// The handler is set before Present so an answer is always caught.
			_mwElement.SetEventHandler(MindWanderingDone);


			_mwElement.Present();
		}

		/// <summary>
		/// Copies the values before Dismiss, then hands the filled output to RunFinished, which
		/// ends the trial.
		/// </summary>
		private void MindWanderingDone(CoreTrialElementView sender)
		{
			var output = _trialOutput as MindWanderingTrialOutput;
			output.startTime = _mwElement.startTime;
			output.endTime = _mwElement.endTime;
			output.selectedNum = _mwElement.SelectedIntValue();
			_mwElement.Dismiss();
			RunFinished(_trialOutput);
		}


		/// <summary>
		/// Always a MindWanderingTrialOutput, so the task's cast to that type in EvaluateTrial
		/// succeeds.
		/// </summary>
		protected override ITaskTrialOutput ConstructTrialOutput(ITaskResponseOutput responseOutput)
		{
			var output = new MindWanderingTrialOutput();
			output.responseOutput = responseOutput;
			return output;
		}

	}
}
