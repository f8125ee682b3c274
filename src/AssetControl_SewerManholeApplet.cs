/*
 * Supplies the inherited single-field asset control with fixed monikers for the sewer manhole
 * asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerManholeApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerManhole";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerManholeInfoViewerApplet";} 
		}
	}
}
