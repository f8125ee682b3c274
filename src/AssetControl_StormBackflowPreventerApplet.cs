/*
 * Supplies the inherited single-field asset control with fixed monikers naming the storm backflow
 * preventer asset type and its info viewer applet.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormBackflowPreventerApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormBackflowPreventer";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormBackflowInfoViewerApplet";} 
		}
	}
}
