/*
 * Supplies the inherited single-field asset control with fixed monikers naming the sewer lift
 * station asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerLiftStationApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerLiftStation";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerLiftStationInfoViewerApplet";} 
		}
	}
}
