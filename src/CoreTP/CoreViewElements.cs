/*
 * MonoBehaviour marking view elements for both interfaces; it declares no members.
 */
using UnityEngine;
using TaskPattern;
using UnityEngine.UI;
using TMPro;

namespace CoreTP {
   public class CoreViewElements : MonoBehaviour, ICoreViewElements, ITaskViewElements {}
}
