/*
 * Scene references for a fraction stimulus: a container plus separate numerator and denominator
 * texts filled from a split number string.
 */
using UnityEngine;
using UnityEngine.UI;
using TaskPattern;
using TMPro;

namespace EFMatMagnitude
{

    public class EFMatMagnitudeStimulusFractionViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        
        public TMP_Text numerator;
        public TMP_Text denomiator;
    }
}
