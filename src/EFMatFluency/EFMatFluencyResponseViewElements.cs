/*
 * Scene references for the number pad: the digit buttons, the delete and go buttons, and the
 * answer display.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using TaskPattern;
using SimpleJSON;

namespace EFMatFluency
{
    public class EFMatFluencyResponseViewElements : GeneralTaskResponseViewElements
    {
        /// <summary>
        /// List order matters, because a button's position is the digit it enters and the number
        /// shown on it.
        /// </summary>
        public List<EFMatFluencyResponseItemViewElements> numberButtons;
        public EFMatFluencyResponseItemViewElements deleteButton;
        public EFMatFluencyResponseItemViewElements goButton;
        public EFMatFluencyResponseInputViewElements numberAnswer;
    }
    

}
