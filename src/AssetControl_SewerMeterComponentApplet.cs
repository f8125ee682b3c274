/*
 * Supplies the inherited single-field asset control with fixed monikers naming the sewer meter
 * component asset type and its component info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerMeterComponentApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerMeterComponent";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerComponentInfoViewerApplet";} 
		}
	}
}
