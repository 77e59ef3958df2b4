using UnityEngine;
using UnityEngine.UI;

namespace NewMuri
{
    /// <summary>
    /// The marks a trial's feedback shows: correct or incorrect, plainly or as an emoji.
    /// </summary>
    public class MuriFeedbackViewElements : MonoBehaviour
    {
        public Image correct;
        public Image incorrect;
        public Image correctEmoji;
        public Image incorrectEmoji;

        public void ShowElement(bool isCorrect, bool emoji)
        {
            Image shown = emoji ? (isCorrect ? correctEmoji : incorrectEmoji) : (isCorrect ? correct : incorrect);
            shown.gameObject.SetActive(true);
        }

        public void HideElements()
        {
            foreach (Image image in new[] { correct, incorrect, correctEmoji, incorrectEmoji })
            {
                image.gameObject.SetActive(false);
            }
        }
    }
}
