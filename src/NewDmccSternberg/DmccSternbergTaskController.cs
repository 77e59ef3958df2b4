/*
 * Controller that supplies the Sternberg tasks provider and runs tasks with a RemedialTaskRunner.
 */
using UnityEngine;
using NewMuri;
using NewMuriHub;

namespace NewDmccSternberg
{
public class DmccSternbergTaskController : MuriRoutedController
{
	protected override NewMuri.Core.ITasksProvider CreateTasksProvider() {
		return new DmccSternbergTasksProvider();
	}

	protected override NewMuri.Core.ITaskRunner CreateTaskRunner() {
		return new NewMuri.Core.RemedialTaskRunner();
	}
}

} // end namespace
