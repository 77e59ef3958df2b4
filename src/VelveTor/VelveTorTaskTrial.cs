/*
 * Squared trial that also carries the keyboard input config VelveTorTask assigns to it.
 */
using JALVOTIA;
using JALVOTIA.Core;

namespace VelveTor
{
    public class VelveTorTaskTrial : SquaredTaskTrial
    {
        //keyboard stuff
        public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }
}
