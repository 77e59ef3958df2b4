// Namespaces that the runner's files name in using lines but that hold no type they use: each
// holds one empty type, so that the namespace exists.
namespace Listen { internal static class NamespaceAnchor { } }
namespace Listen.Environment { internal static class NamespaceAnchor { } }
namespace Task.TaskDesign { internal static class NamespaceAnchor { } }
namespace Task.TaskDesign.Types { internal static class NamespaceAnchor { } }
