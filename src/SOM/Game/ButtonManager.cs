/*
 * The response buttons of the SOM scene, one for each button config of an activity, made from the
 * scene's button prefab and named after their instrument's track (or their answer). They take taps
 * from the start of a trial until its response window ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOM.Core;
using UnityEngine;
using UnityEngine.UI;

namespace SOM.Game
{
    public class ButtonManagerElements : MonoBehaviour
    {
        public Button buttonPrefab;
        public Transform buttonContainer;
    }

    public abstract class ButtonManager
    {
        private readonly ButtonManagerElements _elements;
        private readonly List<Button> _buttons = new List<Button>();

        protected ButtonManager(ButtonManagerElements elements)
        {
            _elements = elements;
        }

        /// <summary>
        /// Makes a button for each config, labelled with its label (or its track), which takes no
        /// taps until the trial starts.
        /// </summary>
        public List<GameObject> CreateButtons(List<SomResponseButtonConfig> buttonConfigs)
        {
            foreach (SomResponseButtonConfig config in buttonConfigs)
            {
                Button button = UnityEngine.Object.Instantiate(_elements.buttonPrefab, _elements.buttonContainer);
                button.name = config.instrumentConfigKey;
                button.GetComponentInChildren<Text>(true).text = config.label ?? config.instrumentConfigKey;
                button.interactable = false;
                _buttons.Add(button);
            }
            return _buttons.Select(b => b.gameObject).ToList();
        }

        /// <summary>
        /// Calls listener with the index of each button tapped.
        /// </summary>
        public void AddListener(Action<int> listener)
        {
            for (int i = 0; i < _buttons.Count; i++)
            {
                int index = i;
                _buttons[i].onClick.AddListener(() => listener(index));
            }
        }

        public void NotifyTrialStarting() => _buttons.ForEach(b => b.interactable = true);

        public void NotifyTrialResponseWindowEnding() => _buttons.ForEach(b => b.interactable = false);

        public void NotifyTrialEnding() => _buttons.ForEach(b => b.interactable = false);

        public void ClearListeners() => _buttons.ForEach(b => b.onClick.RemoveAllListeners());

        public void ClearButtons()
        {
            _buttons.ForEach(b => UnityEngine.Object.Destroy(b.gameObject));
            _buttons.Clear();
        }

        public void CleanUp() => ClearButtons();
    }

    /// <summary>
    /// The instruments' buttons of a music attention trial.
    /// </summary>
    public class ButtonManagerMART : ButtonManager
    {
        public ButtonManagerMART(ButtonManagerElements elements) : base(elements)
        {
        }
    }

    /// <summary>
    /// The same and different buttons of a match-to-sample trial.
    /// </summary>
    public class ButtonManagerSMET : ButtonManager
    {
        public ButtonManagerSMET(ButtonManagerElements elements) : base(elements)
        {
        }
    }

    /// <summary>
    /// The instruments' buttons of a listening trial.
    /// </summary>
    public class ButtonManagerListening : ButtonManager
    {
        public ButtonManagerListening(ButtonManagerElements elements) : base(elements)
        {
        }
    }
}
