/*
 * Configuration for the answer display, carrying only a label text setting.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSequence;
using TaskPattern;
using Deb = BGC.Debugging.Logger;
using DG.Tweening;

namespace EFMatFluency
{
    public class EFMatFluencyResponseInputViewConfig : ITaskViewConfig
    {
        public string labelText;
    }
}
