/*
 * Supplies the inherited single-field asset control with fixed monikers for the sewer meter asset
 * type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerMeterApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerMeter";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerMeterInfoViewerApplet";} 
		}
	}
}
