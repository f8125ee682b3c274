/*
 * Supplies the inherited single-field asset control with fixed monikers for the storm meter asset
 * type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormMeterApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormMeter";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormMeterInfoViewerApplet";} 
		}
	}
}
