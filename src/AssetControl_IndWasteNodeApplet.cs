/*
 * Maps the single-field asset control to the node asset type and its info viewer by two fixed
 * monikers; layout and field handling are left to AssetControl_SingleFieldApplet.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetControl_IndWasteNodeApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.IndWaste.IndWasteNode";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.IndWaste.IndWasteNodeInfoViewerApplet";
            }
        }
    }   
}
