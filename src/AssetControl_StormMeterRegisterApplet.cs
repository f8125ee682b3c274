/*
 * Supplies the inherited single-field asset control with fixed monikers naming the storm meter
 * register asset type and its register info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormMeterRegisterApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormMeterRegister";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormRegisterInfoViewerApplet";} 
		}
	}
}
