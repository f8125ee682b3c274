/*
 * Supplies the inherited single-field asset control with fixed monikers for the storm manhole
 * asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormManholeApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormManhole";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormManholeInfoViewerApplet";} 
		}
	}
}
