/*
 * Supplies the inherited single-field asset control with fixed monikers for the street sidewalk
 * asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SidewalkApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Street.Sidewalk";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Street.StreetSidewalkInfoViewerApplet";} 
		}
	}
}
