/*
 * Plain data types describing one trial: its stimulus and response items, their timing, colors by
 * name, and the index of the correct response.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SelneZo {
   public class SelneZoDatasetItem {
      /// <summary>
      /// The data source replaces this with the configured timing value.
      /// </summary>
      public float itiDuration;
      public string stimA;
      public string stimB;
      public string probe;
      public List<SelneZoStimulusItem> stimulusItems;
      public List<MurMultiResponseItem> responseItems;
      public Dictionary<string, Color> colorDictionary;

      /// <summary>
      /// SelneZoTrialEvaluator compares this with the selected index.
      /// </summary>
      public int correct;
   }

   public class SelneZoStimulusItem {
      public string slotName;
      public string shapeName;
      public string colorName;
      public string orientationName;
      public string edgeName;
      public string label;
      public string topLabel;
      public string bottomLabel;
      public string bottomLabelColor;
      public ElementTiming fixationTiming;
   }

   public class MurMultiResponseItem {
      public string state;
      public string imageName;
      public string label;
      public ElementTiming timing;
      public string position;
   }

   public class ElementTiming {
      public float delay;
      public float duration;
   }
}
