namespace Pod
{
    /// <summary>
    /// The Pod's reference calibration, as it is built: the attenuation (dB) at which each
    /// stimulus plays at its reference level (dB SPL). A calibration refines it by measuring.
    /// </summary>
    public static class PodReferenceCalibration
    {
        public struct AttenuatorSetting
        {
            public double refLevelSPL;
            public double attenuation;
        }

        /// <summary>
        /// Every stimulus of the Pod plays at 80 dB SPL behind 30 dB of attenuation, whatever its
        /// frequency.
        /// </summary>
        private static readonly AttenuatorSetting Reference = new AttenuatorSetting { refLevelSPL = 80, attenuation = 30 };

        public static AttenuatorSetting GetOscillatorAttenuatorSettingForRefLevel(int frequency) => Reference;

        public static AttenuatorSetting GetPureToneAttenuatorSettingForRefLevel(int frequency) => Reference;

        public static AttenuatorSetting GetNarrowbandAttenuatorSettingForRefLevel(int frequency) => Reference;

        public static AttenuatorSetting GetBroadbandAttenuatorSettingForRefLevel() => Reference;
    }
}
