/*
 * The contracts of the views that a task and its trials present.
 */
using System;

namespace TaskPattern
{
    /// <summary>
    /// A view that can be presented and dismissed. It reports its events, such as a response, to
    /// ViewEventHandler.
    /// </summary>
    public interface ITaskView
    {
        Action<ITaskView> ViewEventHandler { get; set; }
        void Present(Action<ITaskView> presentDone = null);
        void Dismiss(Action<ITaskView> dismissDone = null);
    }

    public interface ITaskViewConfig { }

    public interface ITaskViewElements { }

    /// <summary>
    /// A stimulus view that records when its stimulus was presented.
    /// </summary>
    public interface ITaskStimulusTimesSource
    {
        double GetPresentationTime();
    }

    public interface ITaskResponseViewKeyboardInputConfig { }
}
