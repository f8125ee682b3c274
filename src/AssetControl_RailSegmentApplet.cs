using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Maps the segment-style control inherited from AssetControl_SegmentParApplet to the rail
    /// segment asset type and its info viewer by two fixed monikers.
    /// </summary>
    public class AssetControl_RailSegmentApplet : AssetControl_SegmentParApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Railway.RailSegment";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Railway.RailSegmentInfoViewerApplet";
            }
        }
    }   
}
