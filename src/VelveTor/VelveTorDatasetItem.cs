/*
 * One trial row as VelveTorDatasetConfigLoader parses it, in the flanker's form: the stimulus and
 * the two choices, each a colour word and its ink ("RED/blue"), the number of the right choice,
 * and the trial's type and switch labels. The build compiles this file into the new task too.
 */
using JALVOTIA;

namespace VelveTor
{
    public class VelveTorDatasetItem : IMuriDatasetItem
    {
        public int trialN;
        public string stim;
        public string resp1;
        public string resp2;
        public int correct;
        public string type;
        public string trialSwitch;
    }
}
