using TaskPattern;
using UnityEngine;

namespace DmccStroop
{
    /// <summary>
    /// The task's screen, which holds the word and the buttons: shown while the task runs.
    /// </summary>
    public class DmccStroopTaskView : GeneralTaskView
    {
        private GameObject _screen => (Elements as Component).gameObject;

        protected override bool DoPresent()
        {
            _screen.SetActive(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            _screen.SetActive(false);
            return false;
        }
    }
}
