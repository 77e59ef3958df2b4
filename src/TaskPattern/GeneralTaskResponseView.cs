/*
 * The base of a trial's response view. A tap on button n, or the key at index n, calls
 * TappedButton(n), which records n and calls ResponseDone; that reports the view to its
 * ViewEventHandler, the responder of the running trial. The selection is cleared each time the
 * view is presented. The keyboard listeners are added with the other listeners and removed on
 * dismiss. ParseSequentialId reads the index off a trial sequence's event id.
 */
using System;

namespace TaskPattern
{
    public class GeneralTaskResponseView : GeneralTaskView
    {
        /// <summary>
        /// The index of the tapped button, or -1 while none was tapped.
        /// </summary>
        protected int _selectedButtonNum = -1;

        public int SelectedButtonNum => _selectedButtonNum;

        public override void Present(Action<ITaskView> presentDone = null)
        {
            _selectedButtonNum = -1;
            AddKeyboardListeners();
            base.Present(presentDone);
        }

        public override void Dismiss(Action<ITaskView> dismissDone = null)
        {
            RemoveKeyboardListeners();
            base.Dismiss(dismissDone);
        }

        protected virtual void AddKeyboardListeners() { }

        protected virtual void RemoveKeyboardListeners() { }

        protected virtual void TappedButton(int index)
        {
            _selectedButtonNum = index;
            ResponseDone();
        }

        protected void ResponseDone()
        {
            ViewEventHandler?.Invoke(this);
        }

        /// <summary>
        /// Called by the responder once it has started and is waiting for the response.
        /// </summary>
        public virtual void ResponderFinishedStartup() { }

        /// <summary>
        /// Splits a sequence id into its name and the number it ends with: "tap3" gives "tap" and
        /// 3. An id that ends in no number is returned whole, with index -1.
        /// </summary>
        protected static void ParseSequentialId(string sequentialId, out string id, out int index)
        {
            int start = sequentialId.Length;
            while (start > 0 && char.IsDigit(sequentialId[start - 1]))
            {
                start--;
            }
            id = sequentialId.Substring(0, start);
            index = start < sequentialId.Length ? int.Parse(sequentialId.Substring(start)) : -1;
        }
    }
}
