/*
 * Empty view configuration type for the fluency tutorial view, with no settings of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSequence;
using TaskPattern;
using DG.Tweening;
using LeTai.TranslucentImage;
using EFMat;
using Deb = BGC.Debugging.Logger;

namespace EFMatFluency
{
    public class EFMatFluencyTaskTutorialViewConfig : ITaskViewConfig
    {

    }

}
