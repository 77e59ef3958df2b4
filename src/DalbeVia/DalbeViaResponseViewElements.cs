/*
 * The choices of the flanker task: a row of arrows on each of the two buttons.
 */
using JALVOTIA.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DalbeVia
{
    public class DalbeViaResponseViewElements : CoreResponseViewElements
    {
        public Button response1;
        public Button response2;
        public Transform arrows1;
        public Transform arrows2;
    }

    public partial class DalbeViaResponseView
    {
        partial void ShowChoices()
        {
            DalbeViaStimulusView.ShowArrows(_elements.arrows1, _config.itemConfig.resp1Arrows);
            DalbeViaStimulusView.ShowArrows(_elements.arrows2, _config.itemConfig.resp2Arrows);
        }
    }
}
