/*
 * Decodes downloaded image bytes into a Texture2D.
 */
using BGC.Parameters;
using UnityEngine;

namespace Downloadable
{
    [PropertyChoiceTitle("Downloadable Image File", "DownloadableImageFile")]
    [PropertyChoiceInfo("Downloadable Image File")]
    public class DownloadableImageFile : DownloadableFile<Texture2D>
    {
        protected override Texture2D ProcessFileData(byte[] file)
        {
            var texture = new Texture2D(2, 2); // width/height of 2 gets overwritten by LoadImage 
            if(texture.LoadImage(file))
            {
                return texture;
            }
            else
            {
                // A failed decode destroys the placeholder texture and returns null instead of
                // throwing, so ProcessData still reports success and ProcessedData yields null.
                Debug.LogError("Failed to load image data into texture: " + DownloadURL);
                Object.Destroy(texture);
                return null;
            }
        }
    }
}
