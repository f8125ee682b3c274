/*
 * Supplies the inherited single-field asset control with fixed monikers for the storm inlet asset
 * type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormInletApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormInlet";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormInletInfoViewerApplet";} 
		}
	}
}
