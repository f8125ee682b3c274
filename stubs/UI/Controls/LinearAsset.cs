// Stand-in for the web platform's linear asset viewer control
// (Welririx.UI.Web.Controls.LinearAsset): the ruler view of a linear asset, its centre and scale.
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls.LinearAsset
{
  public partial class LinearAssetViewer : WebControl
  {
    /// <summary>The lineage (distance along the asset) at the centre of the view.</summary>
    public double ScrollCenterLineage { get; set; }
    /// <summary>The zoom: screen pixels per unit of length.</summary>
    public double PixelsPerUnit { get; set; }
    /// <summary>The viewer shows the map with the ruler.</summary>
    public bool RenderMap { get; set; }
  }
}
