/*
 * Turns the file at the given path into a ProcessResult.
 */
namespace Downloadable
{
  public interface IProcessableDownload
  {
    ProcessResult ProcessData(string filePath);
  }
}
