using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BGC.Audio;
using Downloadable;

namespace Stimuli.PreBuiltNoise
{
    /// <summary>
    /// The pre-built noise recordings of the TENoise module's downloaded archive.
    /// </summary>
    public class PreBuiltNoiseLibrary : IModuleLibrary
    {
        private static PreBuiltNoiseLibrary _instance;

        private readonly DownloadableArchive downloadableArchive = new DownloadableArchive
        {
            URL = "https://downloads.example/PART/Modules/TENoise.zip",
            DisplayName = "Threshold Equalizing Noise"
        };

        /// <summary>
        /// Created on first access, so every caller shares the same archive.
        /// </summary>
        public static PreBuiltNoiseLibrary Instance => _instance ??= new PreBuiltNoiseLibrary();

        public ModuleInfo[] AvailableModules => new[] { new ModuleInfo("Threshold Equalizing Noise", ModuleType.TENoise) };

        public List<IDownloadable> GetDownloadables(ModuleType moduleType)
        {
            switch (moduleType)
            {
                case ModuleType.TENoise:
                    return new List<IDownloadable> { downloadableArchive };
                default:
                    throw new ArgumentOutOfRangeException(nameof(moduleType), moduleType, null);
            }
        }

        public void PerformMigration()
        {
            IModuleLibrary.PerformSingleMigration(downloadableArchive, "TENoise");
        }

        /// <summary>
        /// The archive's reference noise (its first WAV file), standardized and scaled by the
        /// left and right amplitude factors into two channels; null while the archive is not on
        /// disk or holds no noise it can read.
        /// </summary>
        public IBGCStream GetContinuousRefClip(double left, double right)
        {
            string path = downloadableArchive.FolderPath == null || !Directory.Exists(downloadableArchive.FolderPath) ? null :
                Directory.EnumerateFiles(downloadableArchive.FolderPath, "*.wav", SearchOption.TopDirectoryOnly).OrderBy(p => p).FirstOrDefault();
            if (path == null || !WaveEncoding.LoadBGCStream(path, out var noise))
            {
                return null;
            }
            IBGCStream standard = noise.StandardizeRMS();
            var mono = new float[standard.ChannelSamples * standard.Channels];
            standard.Read(mono, 0, mono.Length);
            var stereo = new float[2 * standard.ChannelSamples];
            for (int i = 0; i < standard.ChannelSamples; i++)
            {
                stereo[2 * i] = (float)(left * mono[i * standard.Channels]);
                stereo[2 * i + 1] = (float)(right * mono[i * standard.Channels]);
            }
            return new SampleBufferStream(stereo, 2, standard.SamplingRate);
        }
    }
}
