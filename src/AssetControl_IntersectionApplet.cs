/*
 * Supplies the inherited single-field asset control with fixed monikers for the street
 * intersection asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_IntersectionApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Street.Intersection";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Street.StreetIntersectionInfoViewerApplet";} 
		}
	}
}
