/*
 * Builds the configuration for each upcoming trial. UpdateConfiguration takes the previous trial's
 * correctness and sequence from the result passed in, asks the dataset for the next trial, and
 * turns its items into StimConfigs. Configure must run first, because it stores the config that
 * holds the dataset NextTrial reads. When the dataset returns null, StimConfigs and Trial both
 * become null and HasTrial is false.
 */
using UnityEngine;
using TaskPattern;

namespace CoreSpan
{
	public class CoreSpanItemConfigurator : ITaskItemConfigurator
	{
		private CoreSpanItemConfiguratorConfig Config;
		public CoreSpanDatasetTrialItemsSetConfig StimConfigs { get; protected set; }
		private int trialIndex;
		
		public CoreSpanDatasetTrialItemsSet Trial => _trial;
		public bool HasTrial => _trial != null;

		/// <summary>
		/// Setting of the item config for each individual trial item
		/// </summary>
		public CoreSpanItemConfig Stim { get; protected set; }
		
		
		private CoreSpanDatasetTrialItemsSet _trial;
		
		
		public virtual ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
			Config = config as CoreSpanItemConfiguratorConfig;
			CreateConfigs();
			return this;
        }

		protected virtual void CreateConfigs()
        {
			// Calling Configure again keeps the existing Stim instead of replacing it.
			if (Stim == null)
			{
				Stim = new CoreSpanItemConfig();
			}
		}

		//here is where the next trial is generated
		public virtual void UpdateConfiguration(ITaskItemConfiguratorParams configuratorParams)
        {
			// These defaults apply when no previous result is supplied: the previous trial counts
			// as correct, with an empty previous sequence.
			bool previousTrialCorrect = true;
			string previousSequence = "";

			GeneralTaskItemConfiguratorParams taskConfigParams = configuratorParams as GeneralTaskItemConfiguratorParams;
			trialIndex = taskConfigParams.trialIndex;

			if (taskConfigParams?.trialResult != null)
			{
				CoreSpanTaskTrialResult previousTrialResult = taskConfigParams.trialResult as CoreSpanTaskTrialResult;
				previousTrialCorrect = previousTrialResult.isCorrect;
				previousSequence = previousTrialResult.sequence;
			}
			Debug.Log("update configuration");
			var nextTrial = NextTrial(previousTrialCorrect, previousSequence);
			SetStim(nextTrial);
			// _trial is assigned after SetStim, so Trial and HasTrial describe the newly chosen
			// trial.
			_trial = nextTrial;
			SetResponses();
		}

		protected CoreSpanDatasetTrialItemsSet NextTrial(bool previousTrialCorrect, string previousSequence)
        {
			return Config.dataset.NextTrial(previousTrialCorrect, previousSequence);
		}
		
		protected virtual void SetStim(CoreSpanDatasetTrialItemsSet nextTrial)
        {
			if (nextTrial == null)
			{
				StimConfigs = null;
				return;
			}
			

			// set to new configuration deep copy
			StimConfigs = new CoreSpanDatasetTrialItemsSetConfig();
			for (int i = 0; i < nextTrial.items.Count; i++) 
			{
				StimConfigs = TrialSetConfig(nextTrial);
			}
        }

		/// <summary>
		/// Produces one item config per dataset item, in the dataset's order, copying each item's
		/// letter-number string and present order.
		/// </summary>
		private CoreSpanDatasetTrialItemsSetConfig TrialSetConfig(CoreSpanDatasetTrialItemsSet trialSet)
		{
			CoreSpanDatasetTrialItemsSetConfig config = new CoreSpanDatasetTrialItemsSetConfig();
			for (int i = 0; i < trialSet.items.Count; i++)
			{
				config.itemConfigs.Add(StimConfig(trialSet.items[i]));
			}

			return config;
		}

		protected CoreSpanItemConfig StimConfig(CoreSpanDatasetItem item)
		{
			return new CoreSpanItemConfig()
			{
				configuredLetterNumberString = item.letterNumberString,
				presentOrder = item.presentOrder
			};
		}

		protected virtual void SetResponses()
        {
			
        }
	}
}
