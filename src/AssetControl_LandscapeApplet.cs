/*
 * Supplies the inherited single-field asset control with fixed monikers for the street landscape
 * asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_LandscapeApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Street.Landscape";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Street.StreetLandscapeInfoViewerApplet";} 
		}
	}
}
