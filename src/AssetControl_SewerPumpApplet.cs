/*
 * Supplies the inherited single-field asset control with fixed monikers for the sewer pump asset
 * type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerPumpApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerPump";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerPumpInfoViewerApplet";} 
		}
	}
}
