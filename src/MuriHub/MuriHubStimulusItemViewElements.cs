/*
 * Scene images for one stimulus: its outline, its picture and the x image.
 */
using JALVOTIA.Core;
using TMPro;
using UnityEngine.UI;

namespace MuriHub
{ 

  public class MuriHubStimulusItemViewElements : CoreStimulusViewElements
  {
    public Image outline;
    public Image image;
    public Image x;
  }

}
