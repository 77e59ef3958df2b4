/*
 * Scene references for one answer button; the response view uses its container, button and label.
 */
using TaskPattern;
using UnityEngine.UI;
using TMPro;

namespace MuriHub
{
  public class MuriHubResponseItemViewElements : GeneralTaskResponseViewElements
  {
  }
}
