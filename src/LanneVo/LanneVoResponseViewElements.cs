/*
 * The choices of the Simon task: a label on each of the two buttons. The build compiles this file
 * into the new Simon task too.
 */
using JALVOTIA.Core;
using TMPro;
using UnityEngine.UI;

namespace LanneVo
{
    public class LanneVoResponseViewElements : CoreResponseViewElements
    {
        public Button response1;
        public Button response2;
        public TMP_Text label1;
        public TMP_Text label2;
    }

    public partial class LanneVoResponseView
    {
        partial void ShowChoices()
        {
            _elements.label1.text = _config.itemConfig.choiceA;
            _elements.label2.text = _config.itemConfig.choiceB;
        }
    }
}
