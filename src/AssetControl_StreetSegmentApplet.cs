/*
 * Gives the inherited segment asset control fixed monikers for the street segment asset type and
 * its info viewer, plus a search control path built by appending a fixed lookup file to the base
 * PagePath.
 */
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{	
	public class AssetControl_StreetSegmentApplet : AssetControl_SegmentApplet
	{
		protected override string AssetTypeMoniker
		{
			get { return "Welririx.AssetManagement.Street.StreetSegment";} 
		}

		protected override string InfoViewerMoniker
		{
			get { return "Welririx.AssetManagement.Street.StreetSegmentInfoViewerApplet";} 
		}

		protected override string CustomSearchControl
		{
			get { return base.PagePath + "/AssetControl/AssetControlLookup_StreetSegment.ascx";}
		}
	}
}
