/*
 * Notified with the MuriStylesSet when the style changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JALVOTIA {
  public interface IMuriStyleObserver {
    void OnStyleChanged(MuriStylesSet styleSet);
  }
}
