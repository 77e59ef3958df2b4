/*
 * Shows the intro screen before the trials. On present it reveals the container and fills the two
 * text fields from the view config, and on dismiss it hides the container again. AddListeners and
 * RemoveListeners wire up the start button, whose click passes the view to ViewEventHandler; this
 * is how the participant's start press is reported.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace PolyRules {
    public class PolyRulesTaskIntroView : GeneralTaskView {
        private PolyRulesTaskIntroViewElements _elements => Elements as PolyRulesTaskIntroViewElements;
        private PolyRulesTaskIntroViewConfig _config => Config as PolyRulesTaskIntroViewConfig;

        protected override bool DoPresent() {
            _elements.container.gameObject.SetActive(true);
            _elements.text1.text = _config.text1;
            _elements.text2.text = _config.text2;
            
            return false;
        }

        protected override bool DoDismiss() {
            _elements.container.gameObject.SetActive(false);
            
            return false;
        }

        protected override void AddListeners() {
            _elements.startButton.onClick.AddListener(OnStartClick);
        }

        protected override void RemoveListeners() {
            _elements.startButton.onClick.RemoveListener(OnStartClick);
        }

        private void OnStartClick() {
            ViewEventHandler?.Invoke(this);
        }
    }

    public class PolyRulesTaskIntroViewConfig : ITaskViewConfig {
        public string text1;
        public string text2;
    }

    public class PolyRulesTaskIntroViewElements : MonoBehaviour, ITaskViewElements {
        public Transform container;
        public TMP_Text text1;
        public TMP_Text text2;
        public Button startButton;

        /// <summary>
        /// Hides the container as soon as the component wakes, so the intro stays invisible until
        /// DoPresent activates it.
        /// </summary>
        private void Awake() {
            container.gameObject.SetActive(false);
        }
    }
}
