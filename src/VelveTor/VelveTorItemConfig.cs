/*
 * What the views show of a trial: the stimulus and the two choices, each a colour word in its ink.
 * The build compiles this file into the new task too.
 */
using UnityEngine;

namespace VelveTor
{
    public class VelveTorItemConfig
    {
        public VelveTorWord stim = new VelveTorWord();
        public VelveTorWord choice1 = new VelveTorWord();
        public VelveTorWord choice2 = new VelveTorWord();
    }

    /// <summary>
    /// A colour word and the ink it is shown in.
    /// </summary>
    public class VelveTorWord
    {
        public string word;
        public Color ink;
    }
}
