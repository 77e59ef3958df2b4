/*
 * Notified before and after a keyframe sequence plays a node.
 */
namespace ZENTANOR
{
  public interface ITKeyframeSequencePlayDelegate
  {
    void SequenceWillPlay(TKeyframeSequence sequence, TKeyframeSequenceNode node);
    void SequenceDidPlay(TKeyframeSequence sequence, TKeyframeSequenceNode node);
  }
}
