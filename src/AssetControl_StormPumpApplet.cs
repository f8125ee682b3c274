/*
 * Supplies the inherited single-field asset control with fixed monikers for the storm pump asset
 * type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormPumpApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormPump";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormPumpInfoViewerApplet";} 
		}
	}
}
