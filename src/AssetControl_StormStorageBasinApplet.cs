/*
 * Supplies the inherited single-field asset control with fixed monikers naming the storm storage
 * basin asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormStorageBasinApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormStorageBasin";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormStorageBasinInfoViewerApplet";} 
		}
	}
}
