/*
 * Supplies the inherited single-field asset control with fixed monikers naming the sewer meter
 * register asset type and its register info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerMeterRegisterApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerMeterRegister";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerRegisterInfoViewerApplet";} 
		}
	}
}
