/*
 * The panels of the tasks that the MURI hub also runs. A task runs alone from its own stage, or
 * hub-managed from the hub's stage, whose fields for that task the panel then reads through
 * CreateHubManagedTaskConfig. A squared task's panel also turns its stage's layout settings into
 * the compressed config of its task.
 */
using JALVOTIA.Core;
using Stimuli;

namespace JALVOTIA {
  public class MuriTaskModePanel : CoreTaskModePanel
  {
    /// <summary>
    /// Whether the panel was begun with the hub's stage rather than its task's own.
    /// </summary>
    protected virtual bool IsHubManaged()
    {
      return baseStageInfo is MuriHubTaskStageInfo;
    }

    protected virtual ICoreTaskConfig CreateHubManagedTaskConfig()
    {
      return null;
    }
  }

  public class SquaredTaskModePanel : MuriTaskModePanel
  {
    protected SquaredCompressedConfig CompressedConfig()
    {
      ISquaredStageInfo stageInfo = (ISquaredStageInfo)baseStageInfo;
      return new SquaredCompressedConfig
      {
        useCompressed = stageInfo.UseCompressed,
        scale = stageInfo.Scale,
        itemSpacing = stageInfo.ItemSpacing,
        rowSpacing = stageInfo.RowSpacing,
        rowSpacing2 = stageInfo.RowSpacing2,
        boxHeight = stageInfo.boxHeight,
        boxMargin = stageInfo.boxMargin,
        response1Position = stageInfo.Response1Position,
        response2Position = stageInfo.Response2Position,
        stimulusPosition = stageInfo.StimulusPosition,
        font = stageInfo.Font,
      };
    }
  }
}
