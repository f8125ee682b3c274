/*
 * Gives the inherited AssetControl_MainParApplet control fixed monikers for the sewer main asset
 * type and its info viewer applet.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_SewerMainApplet : AssetControl_MainParApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerMain";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Sewer.SewerMainInfoViewerApplet";} 
		}
	}
}
