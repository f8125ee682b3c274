/*
 * Gives the inherited AssetControl_MainParApplet control fixed monikers for the storm channel
 * asset type and its info viewer applet.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormChannelApplet : AssetControl_MainParApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormChannel";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormChannelInfoViewerApplet";} 
		}
	}
}
