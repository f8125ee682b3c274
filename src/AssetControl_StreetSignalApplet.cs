/*
 * Supplies the inherited single-field asset control with fixed monikers for the street signal
 * asset type and its info viewer.
 */
namespace Welririx.AssetManagement
{	
	public class AssetControl_StreetSignalApplet : AssetControl_SingleFieldApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Street.StreetSignal";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Street.StreetSignalInfoViewerApplet";} 
		}
	}
}
