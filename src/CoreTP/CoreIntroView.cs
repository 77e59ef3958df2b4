/*
 * Empty intro view type with no members of its own.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreTP {
   public class CoreIntroView {}

}
