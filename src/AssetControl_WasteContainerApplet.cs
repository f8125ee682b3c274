/*
 * Supplies the inherited single-field asset control with fixed monikers naming the solid waste
 * container asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_WasteContainerApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.SolidWaste.WasteContainer";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.SolidWaste.WasteContainerInfoViewerApplet";} 
		}
	}
}
