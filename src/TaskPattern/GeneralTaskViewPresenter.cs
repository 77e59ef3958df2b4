/*
 * Presents the task's own view, the frame around its trials, from the task's start to its end.
 */
namespace TaskPattern
{
    public class GeneralTaskViewPresenter
    {
        public ITaskView TaskView { get; set; }

        public void Present()
        {
            TaskView?.Present();
        }

        public void Dismiss()
        {
            TaskView?.Dismiss();
        }
    }
}
