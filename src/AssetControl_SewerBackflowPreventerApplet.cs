/*
 * Supplies the inherited single-field asset control with fixed monikers naming the sewer backflow
 * preventer asset type and its info viewer applet.
 */
namespace Welririx.AssetManagement
{
	public class AssetControl_SewerBackflowPreventerApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerBackflowPreventer";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerBackflowInfoViewerApplet";} 
		}
	}
}
