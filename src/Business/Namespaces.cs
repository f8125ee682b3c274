// The module's namespaces that its files import but that hold none of its types yet. A namespace
// exists for the compiler only through a type, so each holds one internal marker.
namespace Welririx.AssetManagement.AgencyDefined { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.AssetAssociation { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.AssetValuation { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Building { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Business { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.CollectionComponents { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Fleet { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.FleetEquip { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Inspection { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Inspections { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Inventory { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Plant { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Portfolio { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Reporting { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Risk.Mgmt { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Roadway { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Sewer { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Storm { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Street { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Tool { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Tracking { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.UsageArea { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.WEBLib.PLANT { internal static class NamespaceMarker { } }
namespace Welririx.AssetManagement.Water { internal static class NamespaceMarker { } }
