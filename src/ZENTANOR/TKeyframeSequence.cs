/*
 * A keyframed sequence, as a tutorial plays it: its nodes run in order. A keyframe node animates
 * its targets for its duration (nothing is drawn here, so it only takes the time); an event node
 * hands its event to the sequence's event delegate and goes on once the delegate calls back, or
 * at once when the sequence has no delegate.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace ZENTANOR
{
  public class TKeyframeSequence : MonoBehaviour
  {
    public List<TKeyframeSequenceNode> nodes = new List<TKeyframeSequenceNode>();

    public ITKeyframeSequenceEventDelegate sequenceEventDelegate;

    /// <summary>
    /// Plays the nodes from the first; done is called after the last.
    /// </summary>
    public void Play(Action<TKeyframeSequence> done)
    {
      PlayNode(0, done).Forget();
    }

    private async UniTaskVoid PlayNode(int index, Action<TKeyframeSequence> done)
    {
      if (index >= nodes.Count)
      {
        done?.Invoke(this);
        return;
      }
      TKeyframeSequenceNode node = nodes[index];
      if (node is TKeyframeSequenceEventNode eventNode && sequenceEventDelegate != null)
      {
        sequenceEventDelegate.SequenceEvent(this, eventNode, _ => PlayNode(index + 1, done).Forget());
        return;
      }
      await UniTask.Delay(TimeSpan.FromSeconds(node.duration));
      PlayNode(index + 1, done).Forget();
    }
  }

  /// <summary>
  /// A keyframe: its targets move to their keyed values over duration seconds.
  /// </summary>
  [Serializable]
  public class TKeyframeSequenceNode
  {
    public float duration;
  }

  /// <summary>
  /// A named point of the sequence that its event delegate acts on.
  /// </summary>
  [Serializable]
  public class TKeyframeSequenceEventNode : TKeyframeSequenceNode
  {
    public string eventName;
  }
}
