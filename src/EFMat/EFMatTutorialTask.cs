using TaskPattern;

namespace EFMat
{
  /// <summary>
  /// The base of the EFMat tutorials. When it ends it closes its trial log and writes its
  /// summary, as the family's tasks do; a tutorial that logs nothing overrides FinalizeLoggers.
  /// </summary>
  public class EFMatTutorialTask : GeneralTask
  {
    protected override void FinalizeLoggers()
    {
      (TrialLogger as EFMatTrialLogger)?.EndTrialLogger();
      base.FinalizeLoggers();
    }
  }

  /// <summary>
  /// Builds a tutorial: a task of no trials that runs its keyframed intro on the tutorial's view
  /// elements, and logs nothing.
  /// </summary>
  public class EFMatTutorialTaskBuilder : EFMatTaskBuilder
  {
    public EFMatTutorialViewElements TutorialViewElements { get; set; }

    protected override GeneralTaskBuilder BaseBuilder()
    {
      return base.BaseBuilder().SetAlgorithm(new SimpleSequenceAlgorithm()).SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(0));
    }

    protected override GeneralTask UseTask() { return new EFMatTutorialTask(); }

    protected override ITaskActivity UseTaskIntro() { return new EFMatTutorialActivity(); }

    protected override ITaskViewElements UseTaskIntroViewElements() { return TutorialViewElements; }
  }
}
