/*
 * Contract for an object that receives JsonArray data through HandleData and is told Completed.
 */
using BGC.Utility;
using CoreVideo;
using LightJson;

namespace CoreVideo
{
  public interface IVideoDataHandler
  {
    void HandleData(JsonArray jsonData);
    void Completed();
  }
}
