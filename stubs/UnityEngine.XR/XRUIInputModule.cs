// Stand-in for the XR Interaction Toolkit's UI input module. There is no XR controller here: the
// module only stands among an EventSystem's input modules as the XR one.
using UnityEngine.EventSystems;

namespace UnityEngine.XR.Interaction.Toolkit.UI
{
    public class XRUIInputModule : BaseInputModule { }
}
