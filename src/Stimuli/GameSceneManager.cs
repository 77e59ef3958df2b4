using System;
using TaskPattern;

namespace Stimuli
{
    /// <summary>
    /// Runs a gamified stage's controller in its game scene. No game scene ships with the
    /// program, so the controller runs on the stage's panel: BeginTask begins it and calls
    /// finishCallback once it is done; AbortTask drops it and calls its finishCallback at once.
    /// </summary>
    public static class GameSceneManager
    {
        private static ITaskController _controller;

        public static void BeginTask(IGamifiedTaskStageInfo stageInfo, ITaskConfig taskConfig, ITaskController controller, Action finishCallback, Action quitCallback)
        {
            _controller = controller;
            controller.Begin(done =>
            {
                if (_controller == done)
                {
                    _controller = null;
                    finishCallback();
                }
            });
        }

        public static void AbortTask(Action finishCallback)
        {
            _controller = null;
            finishCallback?.Invoke();
        }
    }
}
