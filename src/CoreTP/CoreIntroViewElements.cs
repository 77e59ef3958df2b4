/*
 * Intro view elements; every member comes from CoreTroActivityViewElements.
 */
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreTP {
   public class CoreIntroViewElements : CoreTroActivityViewElements, ICoreViewElements, ITaskViewElements {}

   
}
