using UnityEngine;

namespace EFMat
{
  /// <summary>
  /// The art of the congruency tasks' two stimuli, A and B: their shapes, and the colours the rule
  /// switch's mock trial draws them in.
  /// </summary>
  public class EFMatCongruencyStimulusSet : ScriptableObject
  {
    public Sprite shapeA;
    public Sprite shapeB;
    public Color colorA;
    public Color colorB;

    public EFMatCongruencyStimulusSetItemSprite GetShape(bool isA)
    {
      return new EFMatCongruencyStimulusSetItemSprite { sprite = isA ? shapeA : shapeB };
    }

    public IEFMatCongruencyStimulusSetItemColor GetColor(bool isA)
    {
      return new ColorItem { color = isA ? colorA : colorB };
    }

    private class ColorItem : IEFMatCongruencyStimulusSetItemColor
    {
      public Color color { get; set; }
    }
  }

  public class EFMatCongruencyStimulusSetItemSprite
  {
    public Sprite sprite;
  }

  public interface IEFMatCongruencyStimulusSetItemColor
  {
    Color color { get; }
  }
}
