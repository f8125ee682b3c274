/*
 * Supplies the inherited single-field asset control with fixed monikers for the street culvert
 * asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_CulvertApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Street.Culvert";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Street.StreetCulvertInfoViewerApplet";} 
		}
	}
}
