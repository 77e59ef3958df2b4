using TaskPattern;
using NewMuri.Core;
using CoreTP;

namespace NewDmccSternberg
{
/// <summary>
/// What the new Sternberg task does not share with the old one (DmccSternberg, whose shared parts
/// the build compiles into this namespace): the type of its keyboard config, the response view
/// config it hands its response view, and its log name.
/// </summary>
public partial class DmccSternbergTaskConfig
{
	public NewMuri.Core.GeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
}

public partial class DmccSternbergTask
{
	private const string LogName = "NewDmccSternberg";

	protected virtual DmccSternbergResponseViewConfig NextResponseViewConfig() {
		return new DmccSternbergResponseViewConfig
		{
			itemConfig = _itemConfigurator.ResponseConfig,
			timingConfig = _taskConfig.TimingConfig as DmccSternbergTimingConfig,
			keyboardInputConfig = _taskConfig.KeyboardConfig,
			enabledButtonAlpha = (float)_taskConfig.enabledResponseButtonOpacity,
			disabledButtonAlpha = (float)_taskConfig.disabledResponseButtonOpacity
		};
	}
}

} // end namespace
