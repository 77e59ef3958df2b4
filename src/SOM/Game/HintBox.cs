using System.Linq;
using SOM.MART;
using UnityEngine;
using UnityEngine.UI;

namespace SOM.Game
{
    /// <summary>
    /// The stage's box of hints, which tells the listener how a trial went.
    /// </summary>
    public class HintBox : MonoBehaviour
    {
        public Text text;

        public void Clear()
        {
            text.text = "";
        }

        public void ShowFeedback(ISomMartFeedbackProperties feedbackProperties, SomMartMessageTemplates messageTemplates)
        {
            int caught = feedbackProperties.ResultSpans.Count(s => !s.missedStart);
            text.text = caught == feedbackProperties.ResultSpans.Count
                ? messageTemplates.allCaught
                : string.Format(messageTemplates.someCaught, caught, feedbackProperties.ResultSpans.Count);
        }
    }
}
