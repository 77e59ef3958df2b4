/*
 * The stimulus of the squared Stroop: its colour word, in its ink. The build compiles this file
 * into the new task too.
 */
using JALVOTIA.Core;
using TMPro;

namespace VelveTor
{
    public class VelveTorStimulusViewElements : CoreStimulusViewElements
    {
        public TMP_Text word;
    }

    public partial class VelveTorStimulusView
    {
        partial void ShowStimulus(bool show)
        {
            _elements.word.text = _config.itemConfig.stim.word;
            _elements.word.color = _config.itemConfig.stim.ink;
            _elements.word.gameObject.SetActive(show);
        }
    }
}
