/*
 * Reads a downloaded file and turns its bytes into a typed value through the subclass's
 * ProcessFileData. ProcessedData has no cache: each access re-reads the file and builds a new
 * value. ProcessData runs that same path once, only to check that it works.
 */
using System;
using System.IO;

namespace Downloadable
{
    public abstract class DownloadableFile<T> : DownloadableBase
    {
        protected abstract T ProcessFileData(byte[] data);
    
        public T ProcessedData => GetProcessedData();

        public override ProcessResult ProcessData(string filePath)
        {
            base.ProcessData(filePath);
            try
            {
                // The trial result is destroyed when it is a Unity object, such as a texture, so
                // the check leaves no engine object behind.
                var discardedData = GetProcessedData();
                if (discardedData is UnityEngine.Object unityObject)
                {
                    UnityEngine.Object.Destroy(unityObject);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
                // Any failure from reading or converting is reported as an unsuccessful result
                // carrying the message.
                return new ProcessResult(false, e.Message);
            }
            return new ProcessResult(true);
        }

        private T GetProcessedData()
        {
            if (string.IsNullOrWhiteSpace(DownloadPath))
            {
                throw new Exception(DownloadURL + " has not been downloaded or processed.");
            }
            
            var processedDataFilePath = DownloadPath;
            // A download that unpacked to a folder is accepted only when it holds exactly one
            // file; zero or several files throw.
            if (Directory.Exists(DownloadPath))
            {
                var files = Directory.GetFiles(DownloadPath, ".", SearchOption.AllDirectories);
                if (files.Length == 1)
                {
                    processedDataFilePath = files[0];
                }
                else
                {
                    throw new Exception($"Failed to process data for {DownloadURL} at {processedDataFilePath}: This is an archive with multiple files ({files.Length}).");
                }
            }

            byte[] fileData;
            try
            {
                fileData = File.ReadAllBytes(processedDataFilePath);
            }
            catch (Exception e)
            {
                throw new Exception("Failed to read data for " + DownloadURL + " at " + processedDataFilePath + ": " + e.Message + ".");
            }

            T processedData;
            try
            {
                processedData = ProcessFileData(fileData);
            }
            catch (Exception e)
            {
                throw new Exception("Failed to read data for " + DownloadURL + " at " + processedDataFilePath + ": " + e.Message + ".");
            }

            return processedData;
        }
    }
}
