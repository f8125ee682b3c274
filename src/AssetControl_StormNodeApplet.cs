/*
 * Supplies the inherited single-field asset control with fixed monikers for the storm node asset
 * type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormNodeApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormNode";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormNodeInfoViewerApplet";} 
		}
	}
}
