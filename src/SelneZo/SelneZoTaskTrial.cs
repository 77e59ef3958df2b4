/*
 * A trial that also carries the keyboard input config the task assigns to it. The build compiles
 * this file into the new task too.
 */
using JALVOTIA.Core;
using TaskPattern;

namespace SelneZo
{
    public class SelneZoTaskTrial : CoreTaskTrial
    {
        public ITaskResponseViewKeyboardInputConfig keyboardInputConfig;
    }
}
