/*
 * Supplies the inherited single-field asset control with fixed monikers naming the storm lift
 * station asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormLiftStationApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormLiftStation";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormLiftStationInfoViewerApplet";} 
		}
	}
}
