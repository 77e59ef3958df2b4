/*
 * The two answer buttons, labelled from the trial's item: the left one answers 1 and the right
 * one 2. They take a tap while the response sequence shows them, and a tap answers the response
 * step that asked for it (the AX-CPT's cue or probe; the cued task switching, whose build copies
 * this view, has only the probe's, and adds the old variant's keys part: its keys, key labels and
 * button opacities).
 */
using CoreSequence;
using NewJalvotia.Core;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace NewDmccAxCpt
{
    public partial class DmccAxCptResponseViewConfig : ITaskViewConfig
    {
        public DmccAxCptItemConfig itemConfig;
    }

    public partial class DmccAxCptResponseViewElements : CoreResponseViewElements
    {
        public Button leftButton;
        public Button rightButton;
        public TMP_Text leftLabel;
        public TMP_Text rightLabel;
    }

    public partial class DmccAxCptResponseView : GeneralTaskResponseView
    {
        private DmccAxCptResponseViewElements _elements => Elements as DmccAxCptResponseViewElements;
        private DmccAxCptResponseViewConfig _config => Config as DmccAxCptResponseViewConfig;
        private ISequenceResponseHandle<int> _responseHandle;

        partial void OnButtonsEnabled(bool enable);

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            _elements.leftLabel.text = _config.itemConfig.button1Label;
            _elements.rightLabel.text = _config.itemConfig.button2Label;
            EnableButtons(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        protected override void AddListeners()
        {
            RemoveListeners();
            _elements.leftButton.onClick.AddListener(() => TappedButton(1));
            _elements.rightButton.onClick.AddListener(() => TappedButton(2));
        }

        protected override void RemoveListeners()
        {
            _elements.leftButton.onClick.RemoveAllListeners();
            _elements.rightButton.onClick.RemoveAllListeners();
        }

        public override void ShowElement(string key, object content = null)
        {
            EnableButtons(true);
        }

        public override void HideElement(string key)
        {
            EnableButtons(false);
        }

        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            _responseHandle = responseHandle as ISequenceResponseHandle<int>;
        }

        protected override void TappedButton(int index)
        {
            Debug.Log($"[DmccAxCptResponseView] TappedButton: {index}\n");
            _responseHandle?.Respond(index);
            _responseHandle = null;
            EnableButtons(false);
        }

        private void EnableButtons(bool enable)
        {
            _elements.leftButton.interactable = enable;
            _elements.rightButton.interactable = enable;
            OnButtonsEnabled(enable);
        }
    }
}
