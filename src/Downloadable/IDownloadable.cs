/*
 * A property group that supplies a download URL and a display name.
 */
using UnityEngine;

namespace Downloadable
{
  public interface IDownloadable : BGC.Parameters.IPropertyGroup
  {
    string DownloadURL { get; }
    string DisplayName { get; }
  }
}
