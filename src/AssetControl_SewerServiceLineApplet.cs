/*
 * Supplies the inherited single-field asset control with fixed monikers for the sewer service line
 * asset type and its viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerServiceLineApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerServiceLine";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerServiceInfoViewerApplet";} 
		}
	}
}
