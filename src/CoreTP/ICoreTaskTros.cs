/*
 * Task intro and outro holder: the activities and config are set directly or through fluent
 * setters, and BeginIntro and BeginOutro run asynchronously and yield a bool.
 */
using Cysharp.Threading.Tasks;

namespace CoreTP
{
	public interface ICoreTaskTros
	{
		ICoreTroActivity CoreIntroActivity { set; }

		ICoreTroActivity CoreOutroActivity { set; }

		ICoreTaskTrosConfig Config { set; }

		UniTask<bool> BeginIntro();

		UniTask<bool> BeginOutro();

		ICoreTaskTros SetIntro(ICoreTroActivity introActivity);

		ICoreTaskTros SetOutro(ICoreTroActivity outroActivity);

		ICoreTaskTros SetConfig(ICoreTaskTrosConfig config);
	}
}
