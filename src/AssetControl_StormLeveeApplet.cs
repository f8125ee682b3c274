/*
 * Supplies the inherited single-field asset control with fixed monikers for the storm levee asset
 * type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StormLeveeApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormLevee";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Storm.StormLeveeInfoViewerApplet";} 
		}
	}
}
