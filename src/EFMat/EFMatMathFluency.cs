namespace EFMatMathFluency
{
  /// <summary>
  /// A math-fluency trial and one element of it, as tutorial activities name them.
  /// </summary>
  public class Trial
  {
  }

  public class TrialElement
  {
  }
}
