using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace DorbeDex.Popz.Span
{
    /// <summary>
    /// Seconds: the gap before each stimulus, each stimulus's showing, the side task's window,
    /// and the time a pattern may be answered in, longer for a longer one.
    /// </summary>
    [Serializable]
    public class SpanTiming
    {
        public float ISITime = 0.5f;
        public float EncodeTime = 1f;
        public float ComplexTimeLimit = 2f;
        public float responseTimeBase = 4f;
        public float responseTimePerStimulus = 1f;

        public float ResponseTimeLimit(int patternLength) => responseTimeBase + responseTimePerStimulus * patternLength;
    }

    /// <summary>
    /// The stimuli a span game's patterns are drawn from, in the order its response elements
    /// show them.
    /// </summary>
    public class SpanStimulusSet : MonoBehaviour
    {
        public List<NewSpanObject> stimuli;
    }

    /// <summary>
    /// A stimulus of a span game, shown on a projector and tapped among the response elements,
    /// which take a tap only while enabled.
    /// </summary>
    public class NewSpanObject : MonoBehaviour, IPointerClickHandler
    {
        public int StimNumber;
        public SpanBubble Bubble;

        /// <summary>
        /// Its place among the response elements.
        /// </summary>
        [NonSerialized]
        public int arrangementPosition;

        private Action<NewSpanObject> _tapped;

        public void InitializePlant(Action<NewSpanObject> tapped) => _tapped = tapped;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (enabled)
            {
                _tapped?.Invoke(this);
            }
        }

        public void BringSpritesToFrontAndShow()
        {
            transform.SetAsLastSibling();
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The bubble of a response element, whose colour tells how it was chosen.
    /// </summary>
    public class SpanBubble : MonoBehaviour
    {
        public Image image;

        public void CorrectChoice() => image.color = Color.green;

        public void IncorrectChoice() => image.color = Color.red;
    }

    /// <summary>
    /// The span game's state machine tests no bools.
    /// </summary>
    public enum SpanStateBool { }

    public enum SpanStateTrigger
    {
        iti,
        createProjector,
        isi,
        complex,
        encode,
        preResponse,
        response,
        end
    }
}
