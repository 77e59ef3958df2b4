/*
 * Marks an object that carries a settable EFMatLoggingMeta.
 */
namespace EFMat
{
  public interface IEFMatHasLoggingMeta
  {
    EFMatLoggingMeta LoggingMeta { get;set;}
  }
}
