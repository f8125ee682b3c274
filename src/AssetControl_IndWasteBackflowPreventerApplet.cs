/*
 * Points the single-field asset control at the backflow preventer asset type; its viewer moniker
 * is shortened to IndWasteBackflow…, so the two strings do not share a stem and must be kept
 * exactly as written.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetControl_IndWasteBackflowPreventerApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.IndWaste.IndWasteBackflowPreventer";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.IndWaste.IndWasteBackflowInfoViewerApplet";
            }
        }
    }   
}
