using System;
using System.Linq;
using BGC.Utility;
using JALVOTIA.Core;
using LightJson;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DmccAxCpt
{
    /// <summary>
    /// The view of an element that a trial presents after its response; it tells its event
    /// handler when it is done.
    /// </summary>
    public class CoreTrialElementView : GeneralTaskView
    {
        private Action<CoreTrialElementView> _eventHandler;

        public void SetEventHandler(Action<CoreTrialElementView> eventHandler)
        {
            _eventHandler = eventHandler;
        }

        protected void ElementDone()
        {
            _eventHandler?.Invoke(this);
        }
    }

    /// <summary>
    /// The trial element's JSON (its "question" and its "choices") and the task's keys.
    /// </summary>
    public class MindWanderingElementConfig : ITaskViewConfig
    {
        public JsonObject jsonConfig;
        public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }

    /// <summary>
    /// The question's text and the object under which its choice buttons are made.
    /// </summary>
    public class MindWanderingViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public TMP_Text question;
        public Transform choices;
    }

    /// <summary>
    /// A trial's output with the mind-wandering answer; startTime stays 0 when the question was
    /// not asked.
    /// </summary>
    public class MindWanderingTrialOutput : GeneralTaskTrialOutput
    {
        public double startTime;
        public double endTime;
        public int selectedNum;
    }

    /// <summary>
    /// Asks how the participant's mind was on the task: the question with a button for each
    /// choice, named "rating1", "rating2" and so on, or the task's keys in the same order. The
    /// first answer counts; its value is the choice's number. Times are Epoch times.
    /// </summary>
    public class MindWanderingElement : CoreTrialElementView
    {
        private MindWanderingViewElements _elements => Elements as MindWanderingViewElements;
        private MindWanderingElementConfig _config => Config as MindWanderingElementConfig;
        private int _selected;

        public double startTime;
        public double endTime;

        public int SelectedIntValue()
        {
            return _selected;
        }

        protected override bool DoPresent()
        {
            _selected = 0;
            _elements.container.gameObject.SetActive(true);
            _elements.question.text = _config.jsonConfig["question"].AsString;
            JsonArray choices = _config.jsonConfig["choices"].AsJsonArray;
            for (int i = 0; i < choices.Count; i++)
            {
                int choice = i + 1;
                GameObject button = new GameObject("rating" + choice);
                button.transform.SetParent(_elements.choices, false);
                button.AddComponent<TextMeshProUGUI>().text = choices[i].AsString;
                button.AddComponent<Button>().onClick.AddListener(() => Choose(choice));
            }
            NewGeneralTaskResponseKeyboardInput keyboardInput = _config.keyboardInputConfig?.keyboardInputObject;
            if (keyboardInput != null && keyboardInput.keysEnabled)
            {
                keyboardInput.onKeyDownEvents = keyboardInput.keys.Select((key, i) =>
                {
                    UnityEvent keyDown = new UnityEvent();
                    keyDown.AddListener(() => Choose(i + 1));
                    return keyDown;
                }).ToList();
                keyboardInput.AddKeyListener();
            }
            startTime = Epoch.Time;
            return false;
        }

        protected override bool DoDismiss()
        {
            foreach (Transform button in Enumerable.Range(0, _elements.choices.childCount).Select(_elements.choices.GetChild).ToList())
            {
                UnityEngine.Object.Destroy(button.gameObject);
            }
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private void Choose(int choice)
        {
            if (_selected != 0)
            {
                return;
            }
            _selected = choice;
            endTime = Epoch.Time;
            ElementDone();
        }
    }
}
