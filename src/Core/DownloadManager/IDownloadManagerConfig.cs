/*
 * Download manager configuration: an update-check flag, completion and per-item error callbacks,
 * async confirmations for the total download size and for retrying over an unstable connection,
 * and progress reports for the current item and the whole batch.
 */
using Downloadable;

namespace Core.DownloadManager
{
    using System.Threading.Tasks;

    public interface IDownloadManagerConfig
    {
        public bool CheckForUpdates { get; set; }
        
        void OnComplete();
        
        void OnError(DownloadManager.DownloadError downloadError, IDownloadable downloadable);
        
        Task<bool> ConfirmDownloadSize(long totalSize);
        
        Task<bool> UnstableInternetRetry();
        
        void ReportProgress(IDownloadable currentDownload, long currentDownloadProgress, long currentDownloadSize,
            long totalDownloadProgress, long totalDownloadSize);
    }
}
