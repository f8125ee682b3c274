/*
 * Supplies the inherited single-field asset control with fixed monikers naming the storm
 * miscellaneous asset type and its info viewer applet.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormMiscellaneousApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormMiscellaneous";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormMiscellaneousInfoViewerApplet";} 
		}
	}
}
