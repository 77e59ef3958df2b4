using EFMat;
using UnityEngine;

namespace NewMNRead
{
    /// <summary>
    /// The reading stage's panel: its quit button, shown when the stage allows quitting, asks for
    /// confirmation, and a confirmed quit aborts the battery.
    /// </summary>
    public class NewMNReadTaskModePanel : TaskModePanel
    {
        [SerializeField]
        private QuitPanelViewElements quitPanelViewElements;

        public void SetAllowQuit(bool allowQuit)
        {
            new QuitPanel().Present(allowQuit, quitPanelViewElements, OnConfirmedQuit);
        }
    }
}
