/*
 * Inspector-set container that Present shows, and the element whose Button serves as the default
 * tap.
 */
using LeTai.Asset.TranslucentImage;
using UnityEngine;
using UnityEngine.UI;

namespace CoreTP {
   public class CoreTroActivityViewElements : MonoBehaviour, ICoreTroActivityViewElements, ICoreDefaultTapElementSource {
      [field: SerializeField] public Transform Container { get; set; }

      [field: SerializeField] public MonoBehaviour DefaultTapElement { get; set; }
   }
}
