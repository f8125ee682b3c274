/*
 * Supplies the inherited single-field asset control with fixed monikers naming the sewer treatment
 * plant asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerTreatmentPlantApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerTreatmentPlant";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerTreatmentPlantInfoViewerApplet";} 
		}
	}
}
