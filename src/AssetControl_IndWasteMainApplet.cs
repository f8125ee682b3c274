/*
 * Maps the main-style asset control inherited from AssetControl_MainParApplet to the main asset
 * type and its info viewer by returning two fully qualified moniker strings.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetControl_IndWasteMainApplet : AssetControl_MainParApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.IndWaste.IndWasteMain";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.IndWaste.IndWasteMainInfoViewerApplet";
            }
        }
    }   
}
