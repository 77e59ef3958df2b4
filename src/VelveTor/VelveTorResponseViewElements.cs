/*
 * The choices of the squared Stroop: a colour word, in its ink, on each of the two buttons. The
 * build compiles this file into the new task too.
 */
using JALVOTIA.Core;
using TMPro;
using UnityEngine.UI;

namespace VelveTor
{
    public class VelveTorResponseViewElements : CoreResponseViewElements
    {
        public Button response1;
        public Button response2;
        public TMP_Text label1;
        public TMP_Text label2;
    }

    public partial class VelveTorResponseView
    {
        partial void ShowChoices()
        {
            _elements.label1.text = _config.itemConfig.choice1.word;
            _elements.label1.color = _config.itemConfig.choice1.ink;
            _elements.label2.text = _config.itemConfig.choice2.word;
            _elements.label2.color = _config.itemConfig.choice2.ink;
        }
    }
}
