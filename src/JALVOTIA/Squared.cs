/*
 * The shared parts of the squared tasks, which lay out their stimulus and two response rows in
 * boxes: the compressed layout their stage can ask for, the config, trial, view elements and
 * timing they build on, and their task views. The build copies this file into the NewMuri
 * namespace.
 */
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace JALVOTIA {
  /// <summary>
  /// The compressed layout of a squared stage: its boxes scaled down, and where the stimulus and
  /// the response rows sit.
  /// </summary>
  public class SquaredCompressedConfig
  {
    public enum Position { Top, Middle, Bottom }

    public enum FontType { Proportional, Monospaced }

    public bool useCompressed;
    public double scale;
    public double itemSpacing;
    public double rowSpacing;
    public double rowSpacing2;
    public double boxHeight;
    public double boxMargin;
    public Position response1Position;
    public Position response2Position;
    public Position stimulusPosition;
    public FontType font;
  }

  public interface ISquaredTaskConfig
  {
    SquaredCompressedConfig CompressedConfig { get; set; }
  }

  public class SquaredTaskTrial : CoreTaskTrial
  {
    public SquaredCompressedConfig CompressedConfig { get; private set; }

    public void SetCompressedConfig(SquaredCompressedConfig compressedConfig)
    {
      CompressedConfig = compressedConfig;
    }
  }

  public class SquaredTaskViewElements : CoreTaskViewElements { }

  /// <summary>
  /// Seconds of the inter-trial interval and of the wait for a response.
  /// </summary>
  public class BaseSquaredTimingConfig : GeneralTaskTimingConfig
  {
    public float itiDuration;
    public float responseTimeoutTime;
  }

  /// <summary>
  /// The frame of a squared task's trials: its view elements are shown from the task's start to
  /// its end. It gives no feedback of its own.
  /// </summary>
  public class SolvirelTaskView : GeneralTaskView
  {
    protected override bool DoPresent()
    {
      (Elements as Component)?.gameObject.SetActive(true);
      return false;
    }

    protected override bool DoDismiss()
    {
      (Elements as Component)?.gameObject.SetActive(false);
      return false;
    }
  }

  /// <summary>
  /// The frame of a squared task's tutorial phase, which runs no trials: its tutorial screens are
  /// all it shows.
  /// </summary>
  public class SolvirelTutorialTaskView : GeneralTaskView { }
}
