using System.Collections.Generic;

namespace BGC.Parameters
{
    /// <summary>
    /// The moments at which a randomizing property may draw a new value: at each read
    /// (Instance), each interval, each trial, each task, each block, and at configuration or
    /// execution.
    /// </summary>
    public enum GenerationPhase
    {
        Instance = 0,
        Interval,
        Trial,
        Task,
        Block,
        Configuration,
        Execution
    }

    /// <summary>
    /// The generation frequencies offered as Trial or Task.
    /// </summary>
    public static class GenFreq23
    {
        public static List<ValueNamePair> GetGenerationChoices() => GenFreq.Choices(GenerationPhase.Trial, GenerationPhase.Task);
    }

    /// <summary>
    /// The generation frequencies offered as Instance, Trial or Task.
    /// </summary>
    public static class GenFreq023
    {
        public static List<ValueNamePair> GetGenerationChoices() => GenFreq.Choices(GenerationPhase.Instance, GenerationPhase.Trial, GenerationPhase.Task);
    }

    /// <summary>
    /// The generation frequencies offered as Interval, Trial or Task.
    /// </summary>
    public static class GenFreq123
    {
        public static List<ValueNamePair> GetGenerationChoices() => GenFreq.Choices(GenerationPhase.Interval, GenerationPhase.Trial, GenerationPhase.Task);
    }

    internal static class GenFreq
    {
        public static List<ValueNamePair> Choices(params GenerationPhase[] phases) =>
            new List<ValueNamePair>(System.Array.ConvertAll(phases, phase => new ValueNamePair((int)phase, phase.ToString())));
    }
}
