/*
 * Scene references for the fluency tutorial view, all inherited from the shared tutorial elements.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using TaskPattern;
using SimpleJSON;

namespace EFMatFluency
{
    public class EFMatFluencyTaskTutorialViewElements : EFMatTaskTutorialViewElements
    {

    }
    
    
}
