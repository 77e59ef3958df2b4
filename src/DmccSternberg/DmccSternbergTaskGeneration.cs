/*
 * What the Sternberg task of this generation does not share with NewDmccSternberg: the type of
 * its keyboard config, the response view config it hands its response view, its log name, and
 * the task-only builder, which NewDmccSternberg holds as its own.
 */
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;

namespace DmccSternberg
{
	public partial class DmccSternbergTaskConfig
	{
		/// <summary>
		/// Set only from the task's own stage; hub-managed runs have none.
		/// </summary>
		public NewGeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
	}


	public partial class DmccSternbergTask
	{
		private const string LogName = "DmccSternberg";

		protected virtual DmccSternbergResponseViewConfig NextResponseViewConfig()
		{
			return new DmccSternbergResponseViewConfig
			{
				itemConfig = _itemConfigurator.ResponseConfig,
				timingConfig = _taskConfig.TimingConfig as DmccSternbergTimingConfig,
				taskConfig = _taskConfig,
				keyboardInputConfig = _taskConfig.KeyboardConfig
			};
		}
	}


	/// <summary>
	/// Runs the assessment's trials with no screens before them.
	/// </summary>
	public class DmccSternbergTaskOnlyTaskBuilder : DmccSternbergAssessmentTaskBuilder
	{
		protected override GeneralTask UseTask()
		{
			return new DmccSternbergTaskOnlyTask();
		}

		protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
		{
			return null;
		}

		protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
		{
			return null;
		}
	}
}
