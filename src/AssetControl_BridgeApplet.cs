/*
 * Supplies the inherited single-field asset control with fixed monikers for the street bridge
 * asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_BridgeApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Street.Bridge";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Street.StreetBridgeInfoViewerApplet";} 
		}
	}
}
