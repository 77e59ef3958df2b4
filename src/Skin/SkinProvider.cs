using System.Linq;
using TaskPattern;
using UnityEngine;

namespace Skin
{
    /// <summary>
    /// The scene object, named "SkinProvider", that holds the product's skins (ISkin components on
    /// it or below it). ApplySkin applies the skin of a stage's type; the panels then take that
    /// skin's view elements in place of their own. With no skin of that type, none is applied and
    /// there are no view elements.
    /// </summary>
    public class SkinProvider : MonoBehaviour
    {
        private ISkin _skin;

        public void ApplySkin(SkinType skinType)
        {
            _skin = GetComponentsInChildren<ISkin>(true).FirstOrDefault(s => s.SkinType == skinType);
            _skin?.Apply();
        }

        public ITaskViewElements GetControllerViewElements()
        {
            return _skin?.ControllerViewElements();
        }
    }
}
