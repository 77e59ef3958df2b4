/*
 * Intro or outro activity with a view and a config: the async Begin and End calls return a bool,
 * and fluent setters cover the config, view, view config and view elements.
 */
using Cysharp.Threading.Tasks;

namespace CoreTP
{
	public interface ICoreTroActivity
	{
		ICoreTroActivityView View { get; }

		ICoreTroActivityConfig Config { get; }

		UniTask<bool> Begin();

		UniTask<bool> End();

		ICoreTroActivity SetConfiguration(ICoreTroActivityConfig activityConfig);

		ICoreTroActivity SetView(ICoreTroActivityView activityView);

		ICoreTroActivity SetViewConfig(ICoreTroActivityViewConfig activityViewConfig);

		ICoreTroActivity SetViewElements(ICoreTroActivityViewElements activityViewElements);
	}
}
