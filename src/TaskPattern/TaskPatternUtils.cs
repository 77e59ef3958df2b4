namespace TaskPattern
{
    public static class TaskPatternUtils
    {
        /// <summary>
        /// The helpers of a task's instructions, which the Core Tro stage imports; none is called
        /// yet.
        /// </summary>
        public static class InstructionUtils { }
    }
}
