/*
 * Supplies the inherited single-field asset control with fixed monikers naming the storm service
 * line asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormServiceLineApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormServiceLine";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormServiceLineInfoViewerApplet";} 
		}
	}
}
