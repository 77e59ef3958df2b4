/*
 * The stimulus of the Simon task: the left and the right image, a side without a stimulus empty.
 * The build compiles this file into the new Simon task too.
 */
using JALVOTIA.Core;
using UnityEngine.UI;

namespace LanneVo
{
    public class LanneVoStimulusViewElements : CoreStimulusViewElements
    {
        public Image left;
        public Image right;
    }

    public partial class LanneVoStimulusView
    {
        partial void ShowStimulus(bool show)
        {
            _elements.left.sprite = _config.itemConfig.stimLeft;
            _elements.right.sprite = _config.itemConfig.stimRight;
            _elements.left.gameObject.SetActive(show && _elements.left.sprite != null);
            _elements.right.gameObject.SetActive(show && _elements.right.sprite != null);
        }
    }
}
