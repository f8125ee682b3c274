/*
 * Supplies the layout, lookup control and field names for main-type assets, which are entered as
 * two type boxes and two asset boxes plus an optional description box. The description flag alone
 * picks between the two layouts and appends ebDesc. When manual search is off, the four main boxes
 * take the SearchEdit_ prefix and ebDesc stays bare.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Configuration;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public abstract class AssetControl_MainApplet : AssetControl_BaseApplet
    {
        protected override string PageUrl
        {
            get
            {
                if (m_HasDescriptionDisplay)
                {
                    return this.PagePath + "/AssetControl/AssetControl_MainWithDesc.ascx";
                }
                else
                {
                    return this.PagePath + "/AssetControl/AssetControl_Main.ascx";
                }
            }
        }

        protected override Welririx.Core.Result OnAssetIDLostFocus(string pAssetID)
        {
            // No check is run when the ID box loses focus. The method returns success without
            // reading pAssetID, whereas the linear and building applets call the base handler.
            return Result.Success;
        }

        protected override string CustomSearchControl
        {
            get
            {
                return this.PagePath + "/AssetControl/AssetControlLookup_Main.ascx";
            }
        }

        protected override string EBNames
        {
            get
            {
                // The names keep the order type1, type2, asset1, asset2, then description. For
                // example, search mode without description gives the four SearchEdit_ names and
                // nothing else.
                if (this.m_ManualSearch)
                {
                    if (this.m_HasDescriptionDisplay)
                    {
                        return "ebMainType1,ebMainType2,ebMainAsset1,ebMainAsset2,ebDesc";
                    }
                    else
                    {
                        return "ebMainType1,ebMainType2,ebMainAsset1,ebMainAsset2";
                    }
                }
                else
                {
                    if (this.m_HasDescriptionDisplay)
                    {
                        return "SearchEdit_ebMainType1,SearchEdit_ebMainType2,SearchEdit_ebMainAsset1,SearchEdit_ebMainAsset2,ebDesc";
                    }
                    else
                    {
                        return "SearchEdit_ebMainType1,SearchEdit_ebMainType2,SearchEdit_ebMainAsset1,SearchEdit_ebMainAsset2";
                    }
                }
            }
        }
    }
}
