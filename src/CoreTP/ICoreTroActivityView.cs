/*
 * Activity view with config and elements: it can be presented or dismissed, transition in or out
 * asynchronously using duration and delay properties, and have its config and elements set
 * fluently.
 */
using Cysharp.Threading.Tasks;

namespace CoreTP
{
	public interface ICoreTroActivityView
	{
		ICoreTroActivityViewConfig Config { get; }

		ICoreTroActivityViewElements Elements { get; }

		void Present();

		void Dismiss();

		UniTask<bool> TransIn(ICoreTroTransitionProperties transitionProperties);

		UniTask<bool> TransOut(ICoreTroTransitionProperties transitionProperties);

		ICoreTroActivityView SetConfig(ICoreTroActivityViewConfig activityViewConfig);

		ICoreTroActivityView SetElements(ICoreTroActivityViewElements activityViewElements);
	}
}
