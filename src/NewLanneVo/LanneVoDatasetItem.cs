/*
 * One Simon-squared trial row: trial number, left and right stimulus names, two response labels,
 * the correct value, trial type and switch label.
 */
using NewMuri;

namespace NewLanneVo
{
    public class LanneVoDatasetItem : IMuriDatasetItem
    {
        public int trialN;
        public string stimLeft;
        public string stimRight;
        public string resp1;
        public string resp2;
        public int correct;
        public string trialType;
        public string trialSwitch;
    }
}
