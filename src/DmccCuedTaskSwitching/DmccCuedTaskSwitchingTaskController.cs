using BGC;
using BGC.Core;
using BGC.LevelHandling;
using BGC.MUI;
using BGC.Tasks;


using Cysharp.Threading.Tasks;
using HoloToolkitExtensions.Animation;
using JALVOTIA;
using JALVOTIA.Core;
using MuriHub;
using TaskPattern;

using UnityEngine;

namespace DmccCuedTaskSwitching {
	/// <summary>
	/// Routed controller that supplies this task's own tasks provider and a RemedialTaskRunner
	/// through its two factory overrides.
	/// </summary>
	public class DmccCuedTaskSwitchingTaskController : MuriRoutedController
	{
		protected override ITasksProvider CreateTasksProvider() {
			return new DmccCuedTaskSwitchingTasksProvider();
		}

		protected override ITaskRunner CreateTaskRunner() { 
			return new RemedialTaskRunner();
		}
	}
}
