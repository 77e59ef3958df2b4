/*
 * Layout settings for a squared stage: a compressed-mode flag and its scale, item and row
 * spacings, box height and margin as doubles, and SquaredCompressedConfig positions for two
 * responses and the stimulus plus a font type. Every setting can be read and set.
 */
using UnityEngine;

namespace JALVOTIA {
  public interface ISquaredStageInfo
  {
    bool UseCompressed
    {
      get;
      set;
    }
    // if compressed mode , how smaller than base boxsizes
    double Scale { get; set; }
    double ItemSpacing { get; set; }
    double RowSpacing { get; set; }
    double RowSpacing2 { get; set; }
    double boxHeight { get; set; }
    double boxMargin { get; set; }
    SquaredCompressedConfig.Position Response1Position { get; set; }
    SquaredCompressedConfig.Position Response2Position { get; set; }
    SquaredCompressedConfig.Position StimulusPosition { get; set; }
    SquaredCompressedConfig.FontType Font{ get; set; }
  }
}
