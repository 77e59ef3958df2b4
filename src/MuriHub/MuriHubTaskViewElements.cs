/*
 * Scene reference to the container that the task view shows and hides.
 */
using JALVOTIA.Core;
using UnityEngine;
using UnityEngine.UI;

namespace MuriHub
{
  public class MuriHubTaskViewElements : CoreTaskViewElements
  {
    public Transform container;
  }
}
