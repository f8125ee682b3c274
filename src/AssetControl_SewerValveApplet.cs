/*
 * Supplies the inherited single-field asset control with fixed monikers for the sewer valve asset
 * type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerValveApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerValve";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerValveInfoViewerApplet";} 
		}
	}
}
