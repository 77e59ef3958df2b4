/*
 * Scene reference to the root that ChegssTaskView shows and hides.
 */
using NewMuri.Core;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Chegss
{
    public class ChegssTaskViewElements : CoreTaskViewElements
    {
        public Transform container;
    }
}
