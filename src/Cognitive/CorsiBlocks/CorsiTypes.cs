/*
 * Enumerations for Corsi blocks: modes, stimulus kinds, task variants, stages, a boolean state
 * key, and state triggers. Each ends in MAX, which equals the number of values before it.
 */
namespace Cognitive.CorsiBlocks
{
	public enum CorsiMode
    {
        Full,
        Basic,
        BasicBackwards,
        MAX
    }

    public enum CorsiStimulusType
    {
        Blocks,
        Gophers,
        DogsAndMonkeys,
        DogsAndGophers,
        MAX
    }

    public enum CorsiTask
    {
        SimpleCorsi,
        ComplexCorsi,
        SequencingCorsi,
        MAX
    }

    public enum CorsiStage
    {
        ForwardPractice,
        ForwardSequence,
        ReversePractice,
        ReverseSequence,
        MAX
    }

    public enum CorsiStateBool
    {
        SplitActive,
        MAX
    }

    /// <summary>
    /// State triggers run from Init to End; MAX here equals 11.
    /// </summary>
    public enum CorsiStateTrigger
    {
        Init,
        Explanation,
        ITI,
        PreCue,
        Cue,
        Selection,
        SplitSelect1,
        SplitSelect2,
        Distractor,
        WaitForReadyToContinue,
        End,
        MAX
    }
}
