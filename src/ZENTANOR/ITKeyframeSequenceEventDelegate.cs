/*
 * Receives a sequence, its event node, and an eventHandled callback that takes a node.
 */
using System;

namespace ZENTANOR
{
  public interface ITKeyframeSequenceEventDelegate
  {
    void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, Action<TKeyframeSequenceEventNode> eventHandled);
  }
}
