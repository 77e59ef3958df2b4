/*
 * One trial row read from the JSON: the stimulus string, two response strings, the index of the
 * correct response, and type and switch labels.
 */
using JALVOTIA;

namespace DalbeVia
{
    /**
     DalbeVia Dataset Item
    **/
    public class DalbeViaDatasetItem: IJalvotiaDatasetItem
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
