using CoreTP;

namespace EFMat
{
  /// <summary>
  /// Shallow copies, as CoreTPCloneUtil makes them: each task of a controller gets its own copy of
  /// the task config.
  /// </summary>
  public static class EFMatCloneUtil
  {
    public static T ShallowClone<T>(T obj)
    {
      return CoreTPCloneUtil.CtpShallowClone(obj);
    }
  }
}
