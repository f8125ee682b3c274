/*
 * Supplies the inherited single-field asset control with fixed monikers naming the storm meter
 * component asset type and its component info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormMeterComponentApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormMeterComponent";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormComponentInfoViewerApplet";} 
		}
	}
}
