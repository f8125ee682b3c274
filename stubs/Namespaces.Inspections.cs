// Stand-in: more platform namespaces that the inspection files import but take no type from yet
// (the resource manager's common objects). Each holds one internal marker.
namespace Welririx.CommonObjects { internal static class NamespaceMarker { } }
namespace Welririx.Objects.History { internal static class NamespaceMarker { } }
namespace Welririx.Common.Resource { internal static class NamespaceMarker { } }
namespace Welririx.Common.UserObjects { internal static class NamespaceMarker { } }
// The framework's script serialization namespace (System.Web.Extensions, which the module does not
// reference): the inspection type page imports it and takes nothing from it.
namespace System.Web.Script.Serialization { internal static class NamespaceMarker { } }
