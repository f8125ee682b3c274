// Stand-in for namespaces the storm meter reading applet imports with nothing taken from them yet
// (the site's global resources); one internal marker each.
namespace Resources { internal static class NamespaceMarker { } }
