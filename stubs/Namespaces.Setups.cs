// Stand-in: platform namespaces that the level-of-service pages import but take no type from yet
// (the integration bus adapter). Each holds one internal marker.
namespace Earth.AOTibco { internal static class NamespaceMarker { } }
