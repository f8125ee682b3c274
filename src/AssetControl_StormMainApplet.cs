/*
 * Gives the inherited AssetControl_MainParApplet control fixed monikers for the storm main asset
 * type and its info viewer applet.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormMainApplet : AssetControl_MainParApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormMain";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormMainInfoViewerApplet";} 
		}
	}
}
