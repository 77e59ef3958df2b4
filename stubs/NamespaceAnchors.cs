// Stand-ins for the namespaces of Unity packages and assets that src/ names in using lines
// before any of their types stands in: each holds one empty type, so that the namespace exists.
namespace B83.ExpressionParser { internal static class NamespaceAnchor { } }
namespace DG.Tweening { internal static class NamespaceAnchor { } }
namespace HoloToolkitExtensions.Animation { internal static class NamespaceAnchor { } }
namespace LeTai.Asset.TranslucentImage { internal static class NamespaceAnchor { } }
namespace LeTai.TranslucentImage { internal static class NamespaceAnchor { } }
namespace LeanGUIShapes { internal static class NamespaceAnchor { } }
namespace LightJson.BuilderExt { internal static class NamespaceAnchor { } }
namespace LightJson.Extensions { internal static class NamespaceAnchor { } }
namespace LightJsonExtension { internal static class NamespaceAnchor { } }
namespace MoreMountains.Feedbacks { internal static class NamespaceAnchor { } }
namespace RSG { internal static class NamespaceAnchor { } }
namespace SimpleJSON { internal static class NamespaceAnchor { } }
namespace Sirenix.OdinInspector { internal static class NamespaceAnchor { } }
namespace Tobii.Buffering { internal static class NamespaceAnchor { } }
namespace Tobii.Research { internal static class NamespaceAnchor { } }
namespace Tobii.Research.Unity { internal static class NamespaceAnchor { } }
namespace UnityEngine.Assertions { internal static class NamespaceAnchor { } }
namespace UnityEngine.InputSystem.Utilities { internal static class NamespaceAnchor { } }
namespace UnityEngine.Playables { internal static class NamespaceAnchor { } }
namespace UnityEngine.UIElements { internal static class NamespaceAnchor { } }
namespace UnityEngine.Video { internal static class NamespaceAnchor { } }
