/*
 * Supplies the inherited single-field asset control with fixed monikers for the sewer node asset
 * type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerNodeApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerNode";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerNodeInfoViewerApplet";} 
		}
	}
}
