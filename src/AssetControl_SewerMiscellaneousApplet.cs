/*
 * Supplies the inherited single-field asset control with fixed monikers naming the sewer
 * miscellaneous asset type and its info viewer applet.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerMiscellaneousApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerMiscellaneous";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerMiscellaneousInfoViewerApplet";} 
		}
	}
}
