using UnityEngine;
using BGC.Input.Device;
using BGC.Parameters;

//This file contains input-specific types                                             
// 1. Input Direction Parameters: Params for configuring DirectionTask this instance. Interface is a bit cumbersome, but we get an extensibliity meachnism for ParamSets.

#pragma warning disable CS0414

namespace DirectionTask {
  [PropertyGroupTitle("Target Stimulus Direction", "")]
  public interface IStimulusDirection : IPropertyGroup {
    /// <summary>
    /// Returns a dataset direction where None is -1, outside the 0-3 range of Up to Left.
    /// </summary>
    DirectionTaskDataset.Input.StimulusDirection GetDirection();

    Input.DirectionMode DirectionMode { get; }
  }
}

namespace DirectionTask.Input {

  public enum InputMode
  {
    Tap, Swipe
  }

  /// <summary>
  /// None is 0, the default. UpDown and LeftRight each name one axis.
  /// </summary>
  public enum DirectionMode 
  { 
    None, UpDown, LeftRight 
  }
}
