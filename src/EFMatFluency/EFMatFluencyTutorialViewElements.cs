/*
 * Scene references for the fluency tutorial view, inherited unchanged from the shared tutorial
 * elements.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using TaskPattern;
using SimpleJSON;

namespace EFMatFluency
{
    public class EFMatFluencyTutorialViewElements : EFMatTutorialViewElements
    {

    }
    
    
}
