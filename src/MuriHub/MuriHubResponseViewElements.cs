/*
 * Holds the two answer buttons: itemA reports index 0 and itemB reports index 1.
 */
using JALVOTIA.Core;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace MuriHub
{
  public class MuriHubResponseViewElements : CoreResponseViewElements
  {
    public MuriHubResponseItemViewElements itemA;
    public MuriHubResponseItemViewElements itemB;
  }
}
