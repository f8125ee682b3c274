// Stand-in: the platform's namespaces that this module imports but takes no type from yet. A
// namespace exists for the compiler only through a type, so each holds one internal marker.
namespace Welririx.Search { internal static class NamespaceMarker { } }
namespace Welririx.Utilities { internal static class NamespaceMarker { } }
namespace Welririx.UI.Web.Security { internal static class NamespaceMarker { } }
