/*
 * Squared trial that also carries the keyboard input config, which NextTrial assigns before each
 * run.
 */
using CoreSequence;
using NewMuri;
using UnityEngine.SceneManagement;

namespace NewVelveTor
{
    public class VelveTorTaskTrial : SquaredTaskTrial
    {
        public NewMuri.Core.GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }
}
