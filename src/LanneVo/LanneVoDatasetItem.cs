/*
 * One trial row as parsed by LanneVoDatasetConfigLoader; LanneVoTrialEvaluator compares the chosen
 * number with correct.
 */
using JALVOTIA;

namespace LanneVo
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
