using System.IO;
using BGC.Parameters;

namespace Downloadable
{
    [PropertyChoiceTitle("Downloadable Raw File", "DownloadableFileRaw")]
    [PropertyChoiceInfo("Downloadable Raw File")]
    public class DownloadableFileRaw : DownloadableBase
    {
        public string FilePath => DownloadPath;

        /// <summary>
        /// A file is kept as it is. A folder holding exactly one file moves DownloadPath to that
        /// file. Anything else fails, with DownloadPath left at the given path.
        /// </summary>
        public override ProcessResult ProcessData(string filePath)
        {
            base.ProcessData(filePath);
            if (File.Exists(filePath))
            {
                //The processed data is the file, so keep as the download location.
                return new ProcessResult(true);
            }
            else if (Directory.Exists(filePath))
            {
                var files = Directory.GetFiles(filePath, ".", SearchOption.AllDirectories);
                if (files.Length == 1)
                {
                    //The processed data is the download file, so set as the download location.
                    DownloadPath = files[0];
                    return new ProcessResult(true);
                }
            }
            
            var errorMessage = "Failed to process data for " + DownloadURL + " at " + filePath + ": Source was not a file.";
            return new ProcessResult(false, errorMessage);
        }
    }
}
