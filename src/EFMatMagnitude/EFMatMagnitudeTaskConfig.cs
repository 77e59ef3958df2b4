/*
 * Settings for the magnitude task beyond the comparison config: logging meta, data sources,
 * stimulus choices and a cue time that defaults to 0.5.
 */
using EFMat;
using EFMatComparison;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeTaskConfig : EFMatComparisonTaskConfig
    {
        public EFMatLoggingMeta loggingMeta;
        
        public EFMatMagnitudeDataSource dataSource;
        public EFMatMagnitudeDataset dataset;
        public EFMatComparisonStimulusSet stimulusSet;
        public EFMatComparisonDatasetItem.StimType stimType;
        public EFMatComparisonDatasetItem.NumberSetLabel numberSetLabel;
        public float cueTime = 0.5f;
    }
}
