/*
 * Supplies the inherited single-field asset control with fixed monikers naming the street
 * appurtenance asset type and its info viewer applet.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StreetAppurtenanceApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Street.StreetAppurtenance";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Street.StreetAppurtenanceInfoViewerApplet";} 
		}
	}
}
