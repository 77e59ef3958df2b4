/*
 * Collects the Go/No-Go input types: two evaluator output structs that hold per-trial flags and a
 * response time in milliseconds, and a response-source interface that yields collectible and
 * navigation responses. It also holds enums for world direction, difficulty, navigation input
 * method and button layouts.
 */
using System;
using UnityEngine;

using BGC.Input.Device;

#pragma warning disable CS0414

namespace GoNoGo {
  public struct GoNoGoTaskTrialEvaluatorOutput
  {
    public bool  HasCollectibleResponse;
    
    public bool  HasNavResponse;
    
    public bool  CollectibleCorrect;
    
    public bool  ShouldCollect;
    
    public bool  NavCorrect;
    
    public double ResponseTimeMS;
  }
  
  public struct GoNoGoSimpleRTTaskTrialEvaluatorOutput
  {
    /// <summary>
    /// This enum is nested, so outside code names it
    /// GoNoGoSimpleRTTaskTrialEvaluatorOutput.ResponseEvalResult; in an unset struct,
    /// responseEvalResult reads Correct.
    /// </summary>
    public enum ResponseEvalResult {
      Correct,
      Late,
      Invalid
    }
    
    public bool  HasCollectibleResponse;
    
    public bool  ShouldCollect;
    
    public double ResponseTimeMS;
    
    public ResponseEvalResult responseEvalResult;
  }
  
  public interface IGoNoGoResponseSource 
  {
    GoNoGoCollectibleResponse GetCollectibleResponse();
    GoNoGoNavResponse GetNavResponse();
  }

  // Single world direction 
  public enum GoNoGoDirection
  {
    Up,
    Right,
    Down,
    Left,
    /// <summary>
    /// MAX equals 4, the number of directions before it, not a direction.
    /// </summary>
    MAX
  }

  public enum GoNoGoDifficultyClass
  {
    Easy,
    Medium,
    Hard
  }

  public enum NavInputMethod
  {
    Tap,
    Swipe
  }

  public enum NavButtonLayout
  {
    UpDownLeftRight,
    LeftRight,
    UpDown
  }

  public enum GoNoGoButtonLayout
  {
    Default,
    Left,
    Right,
    Both,
  }
}
